using UnityEngine;

// Scene references; wearable.slot holds the character's equipment slots.
public class ReferenceManager : MonoBehaviour
{
	public static ReferenceManager wearable;
	public GameObject[] slot;

	private void Awake()
	{
		wearable = this;
	}
}
