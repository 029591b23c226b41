/*
 * Declares event-reporting entry points: two enums naming event kinds and ad formats, plus static
 * methods that take ad, level, skin, gift, upgrade, rating and purchase details. Every method body
 * is empty, so each call returns at once without reading its arguments, and RemoveSpaceAndUppers
 * yields null.
 */
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine;
public static class EventsManager
{
	public enum SendEventType
	{
		video_ads_available,
		video_ads_started,
		video_ads_watch,
		payment_succeed,
		rate_us,
		level_start,
		level_finish,
		skin_unlock
	}
	public enum SendEventADType
	{
		interstitial,
		rewarded,
		banner
	}
	public static void SendEvent_ads(SendEventType event_type, SendEventADType ad_type, string ad_placement, string result)
	{
	}
	/// <summary>
	/// gameMode defaults to "classic" when omitted, here and in SendEvent_LevelFinish.
	/// </summary>
	public static void SendEvent_LevelStart(int level, string levelName, int levelCount, string levelDiff, int level_loop, bool level_random, string level_type, string gameMode = "classic")
	{
	}
	public static void SendEvent_LevelFinish(int level, string levelName, int levelCount, string levelDiff, int level_loop, bool level_random, string level_type, string result, int progress, int time, int continueCount, string gameMode = "classic")
	{
	}
	public static void SendEvent_unlockSkin(string skinType, string skinName, string skinRarity, string unlockType)
	{
	}
	public static void SendEvent_gift(string giftType, string reward, int level)
	{
	}
	public static void SendEvent_unlockUpgrade(string upgradeName, int upgradeLevel, string unlockType)
	{
	}
	public static void SendEvent_rateUs(string showReason, int rateResult)
	{
	}
	public static void SendEvent_paymentSucceed(string inappID, string currency, float price, string inappType)
	{
	}
	public static void SendPurchaseEvent(Product product)
	{
	}
	/// <summary>
	/// Returns null for any input, so a caller must not use the result as a dictionary.
	/// </summary>
	public static Dictionary<string, object> RemoveSpaceAndUppers(Dictionary<string, object> parametrs)
	{
		return null;
	}
	public static void DebugEventParametrs(string eventName, Dictionary<string, object> parametrs)
	{
	}
}
