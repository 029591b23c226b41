/*
 * Runs a pick-a-chest screen. Awake creates three chests in the grid; OpenChestRoom resets state,
 * gives each chest a random treasure and staggers them in. Tapping a chest calls GiveTreasure,
 * which shrinks the grid, saves the chestPopup flag, animates collected keys and shows the reward
 * popup through ClosePopup. AddKeys_Callback grants a key and re-enables input, ShowOptions fades
 * the choices out and ends in Reset, and CloseChestRoom fades the room out and fires
 * onChestRoomClose. The saved chestPopup flag decides whether enabling the object resets it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIChestRoom : MonoBehaviour
{
    [Serializable]
    public class ChestTreasure
    {
        public string treasureName;
        public Sprite icon;
        public int count;
    }

    public CanvasGroup chestRoomGroup;
    public CanvasGroup choseChestGroup;

    public TextMeshProUGUI noThanksText;

    public RectTransform chestsGrid;
    public List<RectTransform> keysIcons;

    public Image bestTreasureIcon;
    public Image bestRubies;

    public UIPerfectButton GetKeyAD;

    public CanvasGroup treasurePopupGroup;
    public RectTransform treasurePopup;

    public Image treasurePopupIcon;

    public ParticleSystem popupRays;

    /// <summary>
    /// Each chest draws uniformly from this list; ShowOptions reads index 2, so it needs at least
    /// three entries.
    /// </summary>
    public List<ChestTreasure> chestTreasures;

    public GameObject chestPrefab;

    public bool ready;

    /// <summary>
    /// Reset sets it to 0; ShowOptions moves the grid only at 0, and AddKeys_Callback chooses the
    /// grid height by whether it is at most 2.
    /// </summary>
    public int attempt;

    /// <summary>
    /// Number of lit key icons; AddKeys_Callback indexes keysIcons with it, so it must stay below
    /// keysIcons.Count.
    /// </summary>
    public int collectedKeys;

    public bool bestRewardDone;

    public List<UIChest> chests;
    public UIShopSlot bestTreasure;

    /// <summary>
    /// Listeners are removed after each close, so they must be added again for every opening.
    /// </summary>
    public UnityEvent onChestRoomClose;

    private void Awake()
    {
        InitializeChestRoom();
    }

    private void OnEnable()
    {
        // The flag is true between GiveTreasure and ClosePopup, so re-enabling mid-popup keeps the
        // current state.
        if (!Tools.GetBool(Tools.Bool.chestPopup))
            Reset();
    }

    // Call this method at the instantiation of the ui
    public void InitializeChestRoom()
    {
        if (chests == null)
            chests = new List<UIChest>();
        else
            chests.Clear();

        // Exactly three chests, named "chest 1" to "chest 3"; OpenChestRoom's sort looks for
        // "chest 3".
        for (int i = 0; i < 3; i++)
        {
            int chestNum = i + 1;
            UIChest chest = GameObject.Instantiate(chestPrefab, chestsGrid).GetComponent<UIChest>();
            chests.Add(chest);

            chest.name = "chest " + chestNum;
            chest.chestRoom = this;

            STween tween = new STween(null, () => ShowOptions());

            Sequence seq = DOTween.Sequence();
            // After 3.8 seconds the room dims to 0.3 and the choice UI fades in; on completion
            // input, ready and the key button are enabled. One such sequence is built per chest.
            seq.AppendInterval(3.8f);
            seq.Append(chestRoomGroup.DOFade(.3f, .2f));
            seq.Join(noThanksText.DOFade(1, .2f));
            seq.Join(choseChestGroup.DOFade(1, .2f));

            seq.OnComplete(() =>
           {
               chestRoomGroup.blocksRaycasts = true;
               choseChestGroup.blocksRaycasts = true;
               ready = true;
               GetKeyAD.GetComponent<Button>().interactable = true;
           });

            STween st = new STween(seq, () => GetKeyAD.readyToShow = true);
        }
    }

    void Reset()
    {
        Debug.Log("Reset");

        foreach (UIChest chest in chests)
        {
            chest.ResetChest();
        }

        chestRoomGroup.alpha = 0;
        choseChestGroup.alpha = 0;

        chestRoomGroup.blocksRaycasts = false;
        choseChestGroup.blocksRaycasts = false;

        noThanksText.alpha = 0;

        ready = false;

        attempt = 0;
        collectedKeys = 0;

        bestRewardDone = false;

        // Set uis of keys
        for (int i = 0; i < keysIcons.Count; i++)
        {
            RectTransform key = keysIcons[i];

            // The inner icon is the grandchild reached through the first child twice.
            GameObject innerIcon = key.GetChild(0).GetComponent<Image>().transform.GetChild(0).gameObject;

            // The zero-duration tweens then drop both the key and its inner icon to scale 0,
            // hiding them.
            key.localScale = Vector3.one * .65f;
            key.DOScale(0, 0);
            innerIcon.transform.DOScale(0, 0);

        }

        // Set treasure popup
        treasurePopup.localScale = Vector3.one * .65f;
    }

    public void OpenChestRoom()
    {
        Reset();

        popupRays.transform.localScale = Vector3.one;
        popupRays.transform.localEulerAngles = Vector3.zero;

        // Both groups start enlarged to 1.3.
        chestRoomGroup.transform.localScale = Vector3.one * 1.3f;
        choseChestGroup.transform.localScale = Vector3.one * 1.3f;

        // The loop reads this copy taken before the sort, so chests are filled and staggered in
        // creation order while the sort only moves "chest 3" toward the end of chests.
        List<UIChest> chs = new List<UIChest>();
        chs.AddRange(chests);

        chests.Sort(delegate (UIChest x, UIChest y)
        {
            if (x.name == "chest 3")
                return 1;

            return 0;
        });

        float chestDelay = 0f;

        Sequence choseSeq = DOTween.Sequence();

        STween st = new STween(null, () =>
        {
            chestRoomGroup.DOFade(1, .2f);
            choseChestGroup.transform.DOScale(.5f, .2f).SetEase(Ease.OutSine);
        });

        for (int i = 0; i < chests.Count; i++)
        {
            UIChest chest = chs[i];
            // Delays grow by 0.15, giving 0.15, 0.30 and 0.45.
            chestDelay += .15f;

            // Random.Range with ints excludes the maximum, so any index from 0 to Count - 1 can
            // come up and chests may share a treasure; an empty list makes the index out of range.
            int treasureID = UnityEngine.Random.Range(0, chestTreasures.Count);
            ChestTreasure treasure = chestTreasures[treasureID];

            chest.chestTreasure = treasure;
            chest.FillTreasure(treasure.icon, treasure.count);

            chest.ShowChest(chestDelay);
        }
    }

    // This is called after spinning the chest
    public void GiveTreasure(UIChest chest)
    {
        // The grid, the chest's parent, shrinks to 0.7; the callback hides the popup and sets it
        // to scale 2 before ClosePopup animates it.
        STween st = new STween(chest.transform.parent.DOScale(.7f, .2f).SetEase(Ease.OutSine), () =>
          {
              treasurePopupGroup.alpha = 0f;
              treasurePopup.transform.localScale = Vector3.one * 2;

              ClosePopup(chest);
          });

        // Saved as true so OnEnable skips Reset while the popup is pending.
        Tools.SetBool(Tools.Bool.chestPopup, true);

        for (int i = 0; i < keysIcons.Count; i++)
        {
            // Only icons below collectedKeys animate; with collectedKeys 2, icons 0 and 1 do.
            if (collectedKeys > i)
            {
                RectTransform keyIcon = keysIcons[i];

                Sequence seq = DOTween.Sequence();

                seq.Append(keyIcon.DOScale(1, .2f).SetEase(Ease.OutBack));
                seq.Append(keyIcon.DOShakePosition(.1f));

                STween tween = new STween(seq, () => keyIcon.GetChild(0).GetChild(0).DOScale(1, .2f).SetEase(Ease.OutSine));
            }
        }
    }

    public void ClosePopup(UIChest chest)
    {
        // Shows the popup with the chosen chest's icon and snaps the rays back to scale 1 and zero
        // rotation first.
        treasurePopupIcon.sprite = chest.chestTreasure.icon;

        popupRays.transform.DOScale(1, 0f);
        popupRays.transform.DORotate(Vector3.zero, 0f);

        Sequence s = DOTween.Sequence();

        Tools.SetBool(Tools.Bool.chestPopup, false);

        s.Append(treasurePopupGroup.DOFade(1, .3f));
        s.Join(treasurePopup.DOAnchorPosY(260, 0.6f));
        s.Join(treasurePopup.DOScale(1.3f, .4f).SetEase(Ease.OutBack));
        s.Join(popupRays.transform.DOScale(1.5f, .5f).SetEase(Ease.OutBack));
        // The rays spin by a rotation built from (0, 0, 180) through TransformVector, over 90% of
        // the particle system's main duration.
        s.Join(popupRays.transform.DORotate(Vector3.zero + popupRays.transform.TransformVector(new Vector3(0, 0, 180)), popupRays.main.duration * .9f, RotateMode.LocalAxisAdd));

        // Starting at 0.2 seconds, the chest's item label fades and drops while the popup grows.
        s.Insert(.2f, chest.itemUI.DOFade(0, .2f));
        s.Insert(.2f, chest.itemUI.transform.DOLocalMoveY(-30, 0.35f).SetEase(Ease.InBack));

        s.OnComplete(() =>
        {
            popupRays.Play();
        });
    }

    public void ShowOptions()
    {
        Sequence seq = DOTween.Sequence();

        // The grid rises only on the first attempt.
        if (attempt == 0)
            chestsGrid.DOAnchorPosY(400, .2f).SetEase(Ease.OutBack);

        // Needs at least three treasures and a first resource icon in ShopManager.
        bestTreasureIcon.sprite = chestTreasures[2].icon;
        bestRubies.transform.GetChild(0).GetComponent<Image>().sprite = ShopManager.inst.resourceIcons[0];

        seq.Append(choseChestGroup.DOFade(0, .1f));
        seq.AppendCallback(() =>
        {
            chestRoomGroup.blocksRaycasts = false;
            choseChestGroup.blocksRaycasts = false;
        });

        seq.AppendInterval(.15f);

        seq.Append(treasurePopupGroup.DOFade(0, .15f));
        seq.Join(treasurePopup.transform.DOScale(.65f, .15f).SetEase(Ease.OutBack));
        // Reset at the end returns chests, keys and groups to their hidden start state.
        seq.OnComplete(Reset);
    }

    public void AddKeys_Watch()
    {
        AddKeys_Callback(true);
    }

    public void AddKeys_Callback(bool success)
    {
        // A failed reward returns without any change.
        if (!success)
            return;

        int count = 1;

        Sequence seq = DOTween.Sequence();

        // Input returns after one second, and the grid move is joined to that callback so it
        // starts at the same moment.
        seq.AppendInterval(1f);
        seq.AppendCallback(delegate
        {
            chestRoomGroup.blocksRaycasts = true;
            choseChestGroup.blocksRaycasts = true;
        });

        // Grid height is 200 for attempt 0 to 2; otherwise it is 600 and an extra event is logged.
        if (attempt <= 2)
            seq.Join(chestsGrid.DOAnchorPosY(200, .2f).SetEase(Ease.OutBack));
        else
        {
            seq.Join(chestsGrid.DOAnchorPosY(600, .2f).SetEase(Ease.OutBack));
            FireBase.Log(J.Log.gavePochi, "BestTreasure");
        }

        // With count 1 only keysIcons[collectedKeys] lights up, for example icon 0 on the first
        // grant.
        for (int i = collectedKeys; i < collectedKeys + count; i++)
        {
            RectTransform key = keysIcons[i];

            Sequence keySeq = DOTween.Sequence();

            keySeq.Append(key.transform.GetChild(0).GetChild(0).DOScale(1, .3f).SetEase(Ease.OutBack));
            keySeq.Append(key.DOScale(1, .3f).SetEase(Ease.OutSine));

            seq.Join(keySeq);

            FireBase.Log(J.Log.gavePochi, "EarnChest");
        }

        collectedKeys += count;

        chestRoomGroup.DOFade(1, .2f);

        // The chest notification is hidden only when no Tutorial is found among the children; it
        // needs a ChestManager on the same object.
        if (!GetComponentInChildren<Tutorial>())
            GetComponent<ChestManager>().HideChestNotification();
    }

    public void CloseChestRoom()
    {
        Sequence seq = DOTween.Sequence();

        seq.Append(chestRoomGroup.DOFade(0, .5f));
        seq.Join(chestRoomGroup.transform.DOScale(1.1f, .5f).SetEase(Ease.InBack));

        // Listeners are invoked and then removed, so each subscriber fires once per close.
        seq.OnComplete(() =>
        {
            onChestRoomClose.Invoke();
            onChestRoomClose.RemoveAllListeners();
        });
    }
}
