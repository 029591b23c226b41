using DG.Tweening;
using UnityEngine;

public class GameStatesService : MonoBehaviour
{
	public static GameStatesService Instance;

	public bool isPlaying;

	private void Awake()
	{
		Instance = this;
	}

	// World slow motion: after delay, time scale goes to timeScale over duration and back again.
	public void EnableWorldDotween(float delay, float timeScale, float duration)
	{
		DOTween.To(() => Time.timeScale, delegate(float v)
		{
			Time.timeScale = v;
		}, timeScale, duration).SetDelay(delay).SetLoops(2, LoopType.Yoyo).SetUpdate(true).SetTarget(this);
	}

	public void ResetWorldDotween()
	{
		DOTween.Kill(this, false);
		Time.timeScale = 1f;
	}
}
