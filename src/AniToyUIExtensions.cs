using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class AniToyUIExtensions
{
	// atfirst, when given, is taken at once before the move to state starts.
	public static void SetState2(this GameObject target, AniToyUIState.States state, float delay, AniToyUIState.States? atfirst = null)
	{
		foreach (AniToyUIState s in target.GetComponentsInChildren<AniToyUIState>())
		{
			if (atfirst.HasValue)
			{
				s.state = atfirst.Value;
				s.Apply();
			}
			s.Set(state, delay);
		}
	}

	// b fades to color instead of setting it at once.
	public static void SetState2(this Image image, Sprite sprite, Color color, bool b)
	{
		image.sprite = sprite;
		if (b)
			image.DOColor(color, J.animTime);
		else
			image.color = color;
	}
}
