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
	}

	public virtual void Hide()
	{
	}

	/// <summary>
	/// The Unity editor also calls Reset when the component is added or reset.
	/// </summary>
	public virtual void Reset()
	{
	}

	public CanvasGroup canvas;

	public UnityEvent onScreenClose;
}
