/*
 * Shows or hides its own object through a single boolean call.
 */
using UnityEngine;

public class UIStartStopState : MonoBehaviour
{
	public void Activate(bool active)
	{
		gameObject.SetActive(active);
	}
}
