/*
 * Selectable slot with tweened visuals: HighlightSlot pops the backing and a spinning highlight
 * into view, Select adds the click sound and tint, Unselect hides both and stops the spin, and
 * PlayPickAnimation selects then pulses the item.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISelectableItem : MonoBehaviour, IPointerDownHandler
{
    public bool selected;

	public string clickSound = "toggleSelect";

	public Image icon;

	public Image background;
	public Image highlight;

	public Image selectedBack;
	public Image lockedImage;

	public TextMeshProUGUI itemNameText;

	public virtual void HighlightSlot()
	{
		if (selectedBack)
		{
			selectedBack.gameObject.SetActive(true);

			// Completing running tweens before resetting to half scale restarts the pop from 0.5
			// to 1 over 0.3 s.
			selectedBack.rectTransform.DOKill(true);
			selectedBack.rectTransform.localScale = Vector3.one * 0.5f;
			selectedBack.rectTransform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutSine);
		}

		if (highlight)
		{
			highlight.gameObject.SetActive(true);

			highlight.rectTransform.DOKill(true);
			highlight.rectTransform.localScale = Vector3.one * 0.5f;
			highlight.rectTransform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutSine);
			// Spins endlessly, one turn every 3 s, until Unselect kills it.
			highlight.rectTransform.DORotate(Vector3.forward * 360f, 3f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
		}
	}

	public virtual void HighlightSlot(bool sound)
	{
		HighlightSlot();

		if (sound)
			SoundManager.PlaySound("toggleOff");
	}

	public virtual void Select()
	{
		SoundManager.PlaySound(clickSound);
		HighlightSlot();

		if (selectedBack)
		{
			selectedBack.color = Color.white;

			// With a backing shown the highlight is dimmed to alpha 140/255, about 0.55; without
			// one it is fully opaque.
			if (highlight)
				highlight.color = new Color(highlight.color.r, highlight.color.g, highlight.color.b, 140f / 255f);
		}
		else
		{
			if (highlight)
				highlight.color = new Color(highlight.color.r, highlight.color.g, highlight.color.b, 1f);
		}
	}

	public virtual void Unselect()
	{
		if (selectedBack)
		{
			selectedBack.gameObject.SetActive(false);
		}

		if (highlight)
		{
			highlight.gameObject.SetActive(false);
			highlight.rectTransform.DOKill();
		}
	}

	public Tween PlayPickAnimation(Ease curve)
	{
		Select();
		// Scales up by 1.2 and back over two yoyo loops, 0.5 s in all, and returns the tween so
		// callers can chain or wait on it.
		return transform.DOScale(transform.localScale * 1.2f, 0.25f).SetEase(curve).SetLoops(2, LoopType.Yoyo);
	}

    public virtual void OnPointerDown(PointerEventData eventData)
    {
    }
}
