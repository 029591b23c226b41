/*
 * Exposes the most recently awakened player controller through a static field.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static PlayerController instance;

	private void Awake()
	{
		instance = this;
	}
}
