using UnityEngine;

// The player's mover; it stands at the waypoint the route has reached.
public class MovementController : MonoBehaviour
{
	public static MovementController instance;

	public Waypoint currentWaypoint => WaypointsManager.instance.currentWaypoint;

	private void Awake()
	{
		instance = this;
	}
}
