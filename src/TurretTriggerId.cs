/*
 * Holds a reference to a BaseTankController and has no logic.
 */
using UnityEngine;

public class TurretTriggerId : MonoBehaviour
{
	public BaseTankController m_tank;
}
