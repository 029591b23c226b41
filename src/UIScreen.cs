/*
 * Base screen whose Show and Hide switch a CanvasGroup's visibility and input together; subclasses
 * may override these and Reset.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;

public class UIScreen : SerializedMonoBehaviour
{
	public UIManager manager
	{
		get
		{
			return null;
		}
	}

	public virtual void Show()
	{
		canvas.alpha = 1f;
		// Both flags follow alpha, so a hidden screen neither takes clicks nor blocks those under
		// it.
		canvas.interactable = canvas.blocksRaycasts = true;
	}

	public virtual void Hide()
	{
		canvas.alpha = 0f;
		canvas.interactable = canvas.blocksRaycasts = false;
	}

	public virtual void Reset()
	{
	}

	public CanvasGroup canvas;

	public UnityEvent onScreenClose;
}
