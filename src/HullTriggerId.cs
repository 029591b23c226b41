/*
 * Links this object to its tank through m_tank.
 */
using UnityEngine;

public class HullTriggerId : MonoBehaviour
{
	public BaseTankController m_tank;
}
