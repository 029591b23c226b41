using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIRateUs : UIScreen
{
	public string RateUsLink;

	public Button rateUsButton;

	public List<RectTransform> stars;

	public GameObject rateInterface;

	private int daysPassed;
	private string timestamp;
	private int rating;
	private int totalCount;
	private float lastRateUsTime;

	private Action saveCallback;
	private Action loadCallback;

	public void InitializeRateUs()
	{
		foreach (RectTransform star in stars)
		{
			star.localScale = Vector2.zero;
		}

		rateUsButton.interactable = false;
	}

	public void SetStar(int index)
	{
		Array.ForEach(stars.ToArray(), x => x.localScale = Vector2.zero);

		stars.GetRange(0, index + 1).ForEach(x => x.localScale = Vector2.one);

		rating = index + 1;

		if (rating >= 4)
		{
			rateUsButton.interactable = true;
		}
	}

	public void RateUs()
	{
		SoundManager.PlaySound("uiFailure");

		if (timestamp != DateTime.Now.Date.ToString())
		{
			timestamp = DateTime.Now.Date.ToString();

			daysPassed++;

			Debug.Log("DAYS PASSED " + daysPassed);
		}

		GetComponent<UIScreen>().Hide();

		loadCallback = () =>
		{
			daysPassed = GameData.current.GetData("data").GetInt("rateUsDaysPassed");
		};

		saveCallback = () =>
		{
			GameData.current.GetData("data").days = daysPassed;
		};

		if (timestamp == "01/01/0001 00:00:00")
		{
			UnityEngine.Debug.Log("SET TIMESTAMP TO " + DateTime.Now.Date.ToString());
			timestamp = DateTime.Now.Date.ToString();
		}

		Analytics.Instance().LogFeedbackEvent(name + ".rated." + rating.ToString());

		totalCount = Storage.GetInt("rate_us_game_count");

		totalCount++;

		Storage.SetInt("rate_us_game_count", totalCount);

		if (rating >= 4)
		{
#if UNITY_IOS
        if(ShowIOSRateUs())
        {
            Application.OpenURL(RateUsLink);
        }
#else
			Application.OpenURL(RateUsLink);
#endif
		}

		GameData.current.SaveToFile(false);
		GameData.current.LoadFromFile(false);

		Storage.Save();
	}

	public bool RateUsAvaialble()
	{
        return false;

	}

	public override void Show()
	{
		base.Show();

		if (rateInterface != null)
		{
			rateInterface.SetActive(true);
		}
	}

	public override void Hide()
	{
		base.Hide();

		if (rateInterface != null)
		{
			rateInterface.SetActive(false);
		}
	}

	public void CountAttempt()
	{
		if (SoundManager.NoAd())
		{
			return;
		}

		if (timestamp != DateTime.Now.Date.ToString())
		{
			timestamp = DateTime.Now.Date.ToString();

			daysPassed++;

			UnityEngine.Debug.Log("DAYS PASSED " + daysPassed);
		}

		UnityEngine.Debug.Log("RATE US: " + timestamp + " | " + daysPassed);

		if (timestamp == "01/01/0001 00:00:00")
		{
			Debug.Log("SET TIMESTAMP TO " + DateTime.Now.Date.ToString());
			timestamp = DateTime.Now.Date.ToString();
		}
	}

	public static bool ShowIOSRateUs()
	{
		if (UnityEngine.iOS.Device.generation == UnityEngine.iOS.DeviceGeneration.Unknown)
		{
			return true;
		}
		else if (UnityEngine.iOS.Device.generation == UnityEngine.iOS.DeviceGeneration.iPhoneX ||
				 UnityEngine.iOS.Device.generation == UnityEngine.iOS.DeviceGeneration.iPhoneXR)
		{
			return false;
		}
		else if (UnityEngine.iOS.Device.generation < UnityEngine.iOS.DeviceGeneration.iPad1Gen)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
