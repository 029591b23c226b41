/*
 * Keeps a serializable list of CounterData entries and a private list of UICounter views, with a
 * layout group and prefab to place them. Each entry counts by real time, by a timestamp string or
 * by manual steps, and has tick and completion callbacks. Update is Unity's per-frame hook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UICounterManager : UIScreen
{
	public enum CountType
	{
		realtime,
		timestamp,
		manual
	}

	[Serializable]
	public class CounterData
	{
		/// <summary>
		/// New entries start activated unless the Inspector or code sets this to false.
		/// </summary>
		public bool timerActivated = true;

		public string timerName;

		public Sprite timerIcon;

		public Sprite timerBackground;

		public UICounterManager.CountType timerCountType;

		public float timeTotal;

		public float timeEstimated;

		public string timeStamp;

		public Action<float> onTimerTick;

		public Action onTimerComplete;

		/// <summary>
		/// Links the data to its view; UICounter.timerData links back the other way.
		/// </summary>
		public UICounter _UITimer;
	}

	/// <summary>
	/// Static, so one value is shared by every manager instance.
	/// </summary>
	public static bool countersEnabled;

	public LayoutGroup timersLayout;

	public GameObject timerPrefab;

	public List<UICounterManager.CounterData> timersData;

	private readonly List<UICounter> timers = new List<UICounter>();

	public void InitializeTimer()
	{
	}

	private void LoadData()
	{
	}

	private void LoadTimer(string timerName, float timeEstimated, string timeStamp)
	{
	}

	public void RunTimer(string timerName, float? timeEstimated)
	{
	}

	public void RunTimer(UICounterManager.CounterData timerData)
	{
	}

	private void Update()
	{
	}

	private void ProcessTimers()
	{
	}

	public void ManualCountTimer(float count, int index)
	{
	}

	public void FinishTimer(UICounterManager.CounterData timer)
	{
	}

	public void FinishAllActiveTimers()
	{
	}
}
