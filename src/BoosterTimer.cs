using System;
using UnityEngine;

// A booster's cooldown clock: runs for time seconds once turned on.
public class BoosterTimer : MonoBehaviour
{
	public float time;
	public float remaining;
	public bool isOn;
	public Action onTimerOff;

	public void TurnOn()
	{
		remaining = time;
		isOn = true;
	}

	public void TurnOff()
	{
		isOn = false;
		onTimerOff?.Invoke();
	}

	private void Update()
	{
		if (!isOn) return;
		remaining -= Time.deltaTime;
		if (remaining <= 0f) TurnOff();
	}
}
