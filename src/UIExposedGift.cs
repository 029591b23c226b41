/*
 * A gift screen built on UIGift. Initialize resets it and then shows it; Reset stops its two
 * sounds, kills its tweens, restores the second child's panel and the breakables, turns the camera
 * effects off and clears the opened flag. Close always clears the UI gift and, when a gift skin is
 * set, runs GiveSkinLogic and equips the matching shop slot.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class UIExposedGift : UIGift
{
    bool opened;

    public UnityEngine.Events.UnityEvent<HC.Core.ISkin, int> onGetItem = new UnityEngine.Events.UnityEvent<HC.Core.ISkin, int>();

    public System.Action<bool> onGetScreenResult;

    public CoinIndicator usedCoinIndicator;

    public void Initialize()
    {
        // Resetting before activation means the first visible frame already shows the start state.
        Reset();
        gameObject.SetActive(true);
    }

    public override void Reset()
    {
        gm.soundManager.StopSound(SoundManager.AudioList.OpenGift);
        gm.soundManager.StopSound(SoundManager.AudioList.GetNewSkin);
        DOTween.Kill(transform);

        chest.skewAmount = 0;

        // The second child must carry a CanvasGroup and RectTransform; it is hidden, sized 400 by
        // 400 and set to unit scale.
        transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 0;
        transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(400, 400);
        transform.GetChild(1).localScale = Vector3.one;

        raycastBlocker.raycastTarget = true;

        breakables.ForEach(x => x.SetActive(true));

        // Get training rod
        ShopItems items = Resources.Load<ShopItems>("Shop");

        SkinSettings sk = items.fishingRodItems[0].skinSettings[0];
        HoldingSkin hs = DataSaver.Get<HoldingSkin>(J.Save.currentRodSkin);

        // Zero-duration calls switch the camera effects straight back off.
        cameraEffects.Sepia(0f, 0f);
        cameraEffects.Zoom(0f, 0f);
        cameraEffects.EffectRadialBlur(0f, 0f);

        seq.Kill();

        opened = false;
    }

    public override void SetSkinSettings()
    {
    }

    public override void GiveSkinLogic()
    {
    }

    public override void Close()
    {
        // Without a gift skin, only the UI gift is cleared.
        if (!giftSkin)
        {
            UI.instance.gift.Clear();
            return;
        }

        GiveSkinLogic();

        UI.instance.gift.Clear();

        // The first slot whose id matches the skin is equipped and the search stops; with no match
        // nothing is equipped.
        foreach (ShopSlot slot in UI.instance.shopManager.skinSlots)
        {
            if (slot.id == giftSkin.skinID)
            {
                slot.Equip();
                break;
            }
        }
    }
}
