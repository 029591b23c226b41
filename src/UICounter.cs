/*
 * Holds the view for one counter: icon and background images, name and time texts, and the
 * CounterData it shows, which only this class can replace.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UICounter : MonoBehaviour
{
	public UICounterManager.CounterData timerData { get; private set; }

	public void FillTimer(UICounterManager.CounterData data)
	{
	}

	public void OnDestroy()
	{
	}

	public Image timerIcon;

	public Image timerBackground;

	public TextMeshProUGUI timerNameText;

	public TextMeshProUGUI timerTimeText;

	/// <summary>
	/// Private callback that takes a float, the same shape as CounterData.onTimerTick.
	/// </summary>
	private Action<float> timerFillDelegate;
}
