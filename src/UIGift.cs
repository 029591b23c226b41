/*
 * Declares a MonoBehaviour whose public fields reference canvas groups, texts, icons, particle
 * systems, an animator, a DOTween sequence and a close event. Clear is its one method with a body:
 * it deactivates the object, then raises onGiftClose. IsAvailable and InstantiatePreview return
 * false, and GetScreenName returns null.
 */
using System.Collections.Generic;
using HC.Core;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGift : MonoBehaviour
{
	public virtual void OnEnable()
	{
	}

	public void EnableGift(ISkin treasure)
	{
	}

	public virtual bool IsAvailable()
	{
		return default(bool);
	}

	public virtual string GetScreenName()
	{
		return null;
	}

	public virtual void Reset()
	{
	}

	public virtual void InitializeGift(string headerText = "")
	{
	}

	public virtual void SetSkinSettings()
	{
	}

	public void WatchAD()
	{
	}

	public virtual void OpenGift(bool success)
	{
	}

	public bool InstantiatePreview()
	{
		return default(bool);
	}

	public virtual void GiveSkinLogic()
	{
	}

	public virtual void Close()
	{
	}

	// Hides the gift screen and tells the subscribers of onGiftClose.
	public void Clear()
	{
		gameObject.SetActive(false);
		// The null-conditional skips the call when no UnityEvent is assigned. The event fires
		// after SetActive(false), so listeners already see this object inactive.
		onGiftClose?.Invoke();
	}

	public GameMaster gm;

	public GiftChest chest;

	public Image raycastBlocker;

	public List<GameObject> breakables;

	public CameraEffects cameraEffects;

	public DG.Tweening.Sequence seq;

	public SkinSettings giftSkin;

	public CanvasGroup group;

	public TextMeshProUGUI header;

	public CanvasGroup buttonCanvas;

	public UIPerfectButton adButton;

	public TextMeshProUGUI noThanks;

	public GameObject gift;

	public Animator giftAnimator;

	public ParticleSystem openGiftFX;

	public ParticleSystem itemFX;

	public CanvasGroup treasureCanvas;

	public Image treasureIcon;

	public Image RubiesIcon;

	public CanvasGroup rubiesCountGroup;

	public RectTransform rays;

	public TextMeshProUGUI rubiesText;

	public TextMeshProUGUI treasureNameText;

	public CanvasGroup treasureTextCanvas;

	public bool treasurePreview;

	public Transform treasurePreviewHolder;

	public ISkin bestTreasure;

	public int moneysCount;

	public float showDelay;

	public GameObject temporalTreasurePreview;

	/// <summary>
	/// Raised by Clear. Listeners added here run each time Clear is called.
	/// </summary>
	public UnityEvent onGiftClose;
}
