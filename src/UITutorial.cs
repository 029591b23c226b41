/*
 * Holds the tutorial widgets: click animation and wave groups, swipe and infinity cursor
 * transforms, and a hint text, with a running flag and a DOTween sequence for the swipe animation.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class UITutorial : MonoBehaviour
{
	public void HideAll()
	{
	}

	public void SwipeAnimation(bool transparent)
	{
	}

	public void SwipeOneDirection(bool right)
	{
	}

	public void InfinityCursor()
	{
	}

	[SerializeField]
	private CanvasGroup clickAnimationGroup;

	[SerializeField]
	private CanvasGroup clickWaves;

	[SerializeField]
	private RectTransform cursorSwipe;

	[SerializeField]
	private RectTransform infinityCursor;

	[SerializeField]
	private TextMeshProUGUI tutorText;

	public bool running;

	private Sequence swipeSeque;
}
