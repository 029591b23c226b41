/*
 * Passes each application pause and resume, as true or false, to OnPauseHandler's subscribers.
 */
using System;
using UnityEngine;

public class AppUnityIntegration : MonoBehaviour
{
	public static event Action<bool> OnPauseHandler;

	private void OnApplicationPause(bool pauseStatus)
	{
		OnPauseHandler?.Invoke(pauseStatus);
	}
}
