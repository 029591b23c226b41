using UnityEngine;

public class HorizontalObject : MonoBehaviour
{
	// Inactive ones count too: SetActive(true) is what shows them.
	public static void SetActive(bool active)
	{
		foreach (HorizontalObject o in FindObjectsOfType<HorizontalObject>(true))
			o.gameObject.SetActive(active);
	}
}
