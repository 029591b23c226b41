using UnityEngine;

// An enemy's weapon lying on a stage after it was dropped.
public class DropableWeapon : MonoBehaviour
{
	public Stage stage;

	public Rigidbody rg => GetComponent<Rigidbody>();
}
