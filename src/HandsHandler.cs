using UnityEngine;

// A hand marker tinted in its player's colour.
public class HandsHandler : MonoBehaviour
{
	public Color color;

	public void ChangeColor(Color newColor)
	{
		color = newColor;
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) r.material.color = newColor;
	}
}
