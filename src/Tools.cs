/*
 * Static helpers: bools stored in PlayerPrefs as 1 or 0, a key name constant, and a looping
 * DOTween shake.
 */
using DG.Tweening;
using UnityEngine;

public static class Tools
{
	public static class Bool
	{
		public const string chestPopup = "chestPopup";
	}

	public static string linkToTerms = "https://example.com/terms";

	public static bool GetBool(string key)
	{
		// A missing key, or any stored value other than 1, reads as false.
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	// loops -1 shakes until the target's tweens are killed.
	public static Tween Shake(int loops, Transform target, float strength, float duration, bool position)
	{
		// position picks a position shake, otherwise a rotation shake, with the same strength on
		// every axis.
		Tween shake = position ? target.DOShakePosition(duration, strength) : target.DOShakeRotation(duration, strength);
		return shake.SetLoops(loops);
	}
}
