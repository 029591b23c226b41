/*
 * Destroys its own object lifeTime seconds after Start, 3 by default.
 */
using UnityEngine;

public class DestroyOfSelf : MonoBehaviour
{
	public float lifeTime = 3f;

	private void Start()
	{
		Object.Destroy(base.gameObject, this.lifeTime);
	}
}
