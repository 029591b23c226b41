/*
 * Eases the camera toward its target's position plus offset in each late update.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	public Vector3 offset = new Vector3(0f, 5f, -10f);
	public float smooth = 5f;

	public void SetTarget(Transform newTarget)
	{
		target = newTarget;
	}

	private void LateUpdate()
	{
		// Lerping by smooth times deltaTime closes that share of the gap each frame: 5 × 0.02
		// gives 10% at 50 fps.
		if (target != null) transform.position = Vector3.Lerp(transform.position, target.position + offset, smooth * Time.deltaTime);
	}
}
