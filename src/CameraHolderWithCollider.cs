using UnityEngine;

public class CameraHolderWithCollider : MonoBehaviour
{
	public static CameraHolderWithCollider instance;

	// Rest pose the camera returns to after a shake.
	public Vector3 localPosition;

	public Quaternion localRotation;

	private void Awake()
	{
		instance = this;
		this.localPosition = base.transform.localPosition;
		this.localRotation = base.transform.localRotation;
	}
}
