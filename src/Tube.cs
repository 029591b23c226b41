using UnityEngine;

// Moves toward its target at speed units a second.
public class Tube : MonoBehaviour
{
	public Transform target;
	public float speed;

	private void Update()
	{
		if (target != null) transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
	}
}
