/*
 * Holds paired arrays of active and inactive toggle objects, the current index, a switch callback
 * and notification markers for the toggles.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class UIToggles : MonoBehaviour
{
	public void Start()
	{
	}

	public void SwitchToggle(int index)
	{
	}

	public GameObject[] activeToggle;

	public GameObject[] notActiveToggle;

	public int current;

	public UIToggles.OnSwitchCallback OnSwitch;

	public RectTransform[] togglesNotifications;
}
