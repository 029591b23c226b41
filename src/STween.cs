using DG.Tweening;

// A tween with a callback when it completes; with no tween the callback runs at once.
public class STween
{
	public Tween tween;

	public STween(Tween tween, TweenCallback onComplete)
	{
		this.tween = tween;
		if (tween == null)
			onComplete();
		else
			tween.OnStepComplete(onComplete);
	}
}
