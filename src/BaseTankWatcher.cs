using UnityEngine;

// Sits on the player's tank.
public class BaseTankWatcher : MonoBehaviour
{
	public static GameObject player;

	private void Awake()
	{
		player = gameObject;
	}
}
