/*
 * The static instance gives access to the last awakened sky and its atmosphere object.
 */
using UnityEngine;

public class DynamicSky : MonoBehaviour
{
	public static DynamicSky instance;
	public GameObject dynamicAtmosphere;

	private void Awake()
	{
		instance = this;
	}
}
