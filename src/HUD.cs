/*
 * The last HUD to awake becomes the static active one.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	public static HUD active;

	private void Awake()
	{
		active = this;
	}
}
