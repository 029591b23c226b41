using DG.Tweening;
using UnityEngine;

public static class J
{
	public const float animTime = 0.3f;

	public static class Save
	{
		public const string adFree = "adFree";
		public const string inventory = "inventory";
		public const string currentRodSkin = "currentRodSkin";
	}

	public static class Log
	{
		public const string gavePochi = "gave_pochi";
	}

	// Grows the target by amount and back, loops times (-1: until its tweens are killed).
	public static Tween PunchScale(int loops, Transform target, float amount, float duration)
	{
		return target.DOScale(target.localScale * (1 + amount), duration / 2).SetLoops(loops < 0 ? -1 : loops * 2, LoopType.Yoyo);
	}
}
