/*
 * A tappable chest in the chest room. UIChestRoom calls ResetChest to restore its default pose,
 * FillTreasure to set the reward label and ShowChest to animate it in with a stagger delay. When
 * the rise finishes, isDone becomes true; from then on a pointer down forwards the chest to
 * chestRoom.GiveTreasure, but only while the room's CanvasGroup blocks raycasts. HideChest shrinks
 * it away.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class UIChest : MonoBehaviour, IPointerDownHandler
{
    public UIChestRoom.ChestTreasure chestTreasure;
    public ParticleSystem openEffect;

    public Transform chest;
    public Transform chestLock;

    public UIChestRoom chestRoom;

    public bool isDone;

    public AnimationCurve spinCurve;

    public Image hightlight;

    public CanvasGroup itemUI;
    public Image goldIcon;
    public TextMeshProUGUI goldText;

    public void ShowChest(float delay)
    {
        // Starts invisible and 500 units low, so the sequence pops it in while it slides up.
        transform.localScale = 0 * Vector3.one;
        chest.localPosition = 500 * Vector3.down;

        Sequence s = DOTween.Sequence();

        // The room passes growing delays, for example 0.15, 0.30 and 0.45 seconds for three
        // chests.
        s.AppendInterval(delay);

        s.Append(transform.DOScale(Vector3.one, .2f).SetEase(Ease.OutBack));
        // The rise is joined to the scale-up so both run together; the callback given with it sets
        // isDone, which OnPointerDown requires.
        STween t = new STween(chest.DOLocalMoveY(10, .6f).SetEase(Ease.OutSine), () =>
        {
            isDone = true;
            Tools.Shake(-1, transform, 0.03f, 0.4f, false);
            J.PunchScale(-1, transform, 0.15f, 0.4f);
        });

        s.Join(t.tween);
    }

    public void ResetChest()
    {
        // A zero-duration fade sets the highlight's alpha straight away.
        hightlight.DOFade(0, 0);

        itemUI.transform.localPosition = Vector3.zero;
        itemUI.transform.localScale = Vector3.one;
        itemUI.alpha = 0;

        // Tweens on each animated target are killed before positions are set, so a running tween
        // cannot overwrite them.
        DOTween.Kill(itemUI);
        DOTween.Kill(itemUI.transform);
        DOTween.Kill(chest);
        DOTween.Kill(transform);

        chest.transform.localScale = Vector3.one;

        chest.localPosition = new Vector3(0, 54, 0);
        chest.localEulerAngles = new Vector3(0, 0, 0);

        chestLock.transform.localPosition = new Vector3(0, 30, 0);
        chestLock.GetComponent<Image>().color = Color.white;

        chestTreasure = null;
        isDone = false;
    }

    public void FillTreasure(Sprite itemIcon, float count)
    {
        goldIcon.sprite = itemIcon;
        // The float is printed as is, so a count of 5 shows as "x5".
        goldText.text = "x" + count.ToString();
    }

    public void OpenChest()
    {
    }

    public void HideChest()
    {
        hightlight.DOFade(0, .3f);

        chest.DOScale(0, .3f).SetEase(Ease.OutBack);
        chestLock.transform.DOScale(0, .3f).SetEase(Ease.OutBack);
    }

    // Pointer down
    public void OnPointerDown(PointerEventData eventData)
    {
        // Taps are ignored before the rise ends and whenever the room's group stops blocking
        // raycasts.
        if (!isDone || chestRoom.GetComponent<CanvasGroup>().blocksRaycasts == false)
            return;

        chestRoom.GiveTreasure(this);
    }
}
