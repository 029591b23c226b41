/*
 * The last hub to awake is kept in the static instance field.
 */
using UnityEngine;

public class Hub : MonoBehaviour
{
	public static Hub instance;

	private void Awake()
	{
		instance = this;
	}
}
