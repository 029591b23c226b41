/*
 * Component carrying a damage value, with no behavior of its own.
 */
using UnityEngine;

public class Wearable : MonoBehaviour
{
	public float damage;
}
