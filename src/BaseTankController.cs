/*
 * Awake stores the tank marked isPlayer as the static player reference.
 */
using UnityEngine;

public class BaseTankController : MonoBehaviour
{
	public static BaseTankController player;
	public bool isPlayer;

	private void Awake()
	{
		if (isPlayer) player = this;
	}
}
