/*
 * Runs the end-of-level screens. On a win it counts the money text up and pulses its group, and
 * when the skin reward screen reports its result it moves to the next level. On a fail it scales
 * in the fail screen, enables its button and continues when that button is pressed. Both exits
 * disable input on their screen, play a short scale tween and then call GameMaster.ChangeLevel(1)
 * from a sequence callback. UIEffects reports each landed coin through the static instance set in
 * Awake.
 */
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using HC.Core;
using Sirenix.OdinInspector;

[OnlyInstance]
public class UIFinish : UIScreen
{
    public static UIFinish instance;

    void Awake()
    {
        instance = this;
    }

    [HorizontalGroup("", LabelWidth = 100, PaddingRight = 35)]
    [BoxGroup("/Coin", CenterLabel = true)]
    [HorizontalGroup("/Coin/1", LabelWidth = 25, PaddingBottom = 10)]
    public UISkinProgress skinProgress;
    [BoxGroup("/Coin", CenterLabel = true)]
    [HorizontalGroup("/Coin/1", LabelWidth = 25, PaddingBottom = 10)]
    public UIExposedGift skinScreen;
    [HorizontalGroup("/Coin", CenterLabel = true)]
    [VerticalGroup("/Coin/Left", LabelWidth = 50, PaddingRight = 35)]
    public RectTransform killsGroup;
    [VerticalGroup("/Coin/Left", LabelWidth = 50, PaddingRight = 35)]
    public TextMeshProUGUI killsText;
    [HorizontalGroup("/Coin", CenterLabel = true)]
    [VerticalGroup("/Coin/Right", LabelWidth = 50, PaddingLeft = 35)]
    public RectTransform moneysGroup;
    [VerticalGroup("/Coin/Right", LabelWidth = 50, PaddingLeft = 35)]
    public TextMeshProUGUI moneysText;
    [HorizontalGroup("/", CenterLabel = true)]
    [BoxGroup("/Win", CenterLabel = true)]
    public GameObject winScreen;
    [BoxGroup("/Fail", CenterLabel = true)]
    public GameObject failScreen;
    [BoxGroup("/Win", CenterLabel = true)]
    public Button winButton;
    [BoxGroup("/Fail", CenterLabel = true)]
    public Button loseButton;
    [BoxGroup("/Win", CenterLabel = true)]
    public TextMeshProUGUI levelComplete;

    public void FinishMenu()
    {
        HUD.active.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// The counter starts at once, outside the sequence, and adds moneys / 4 with integer division
    /// (10 becomes +2). The 1.3x pulse starts at 3.8 s and returns to its original scale through
    /// the yoyo loop.
    /// </summary>
    public void WinSequence(int moneys)
    {
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(2.3f);
        
        UIEffects.instance.TextCounter(moneysText, moneysText.text.ToInt(), moneysText.text.ToInt() + (moneys / 4), 1.5f);
        seq.AppendInterval(1.5f);
        seq.Append(moneysGroup.DOScale(Vector3.one * 1.3f, 0.25f).SetLoops(2, LoopType.Yoyo));
    }

    public void InitializeSkinUnlock()
    {
        skinScreen.Initialize();
        // Each call adds another listener, so calling it twice doubles GetTreasure calls per item.
        skinScreen.onGetItem.AddListener((x, y) => GetTreasure(x));
        skinScreen.onGetScreenResult = (x) => WinNext();
        skinProgress.InitializeWin();
    }

    [Button]
    public void GetTreasure(ISkin skin)
    {
        skinScreen.usedCoinIndicator.FlyToThis();
    }

    [Button]
    public void WinNext()
    {
        CanvasGroup cg = winScreen.GetComponent<CanvasGroup>();
        cg.interactable = false;
        HorizontalObject.SetActive(true);
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(1);
        // Join aligns the scale with the one-second interval, so it runs from 0 to 0.66 s and the
        // level change fires at 1 s.
        seq.Join(winScreen.transform.DOScale(Vector3.one * 1.33f, 0.66f));
        seq.AppendCallback(() =>
                           {
                               GameMaster.ChangeLevel(1);
                           });
    }

    [Button]
    public void ReviveVideo()
    {
        
    }

    [Button]
    public void FailMenu(bool instant)
    {
        HUD.active.gameObject.SetActive(false);
        HorizontalObject.SetActive(true);
        failScreen.SetActive(true);
        Sequence seq = DOTween.Sequence();
        if (!instant)
            seq.AppendInterval(1.65f);
        // Join starts the scale at time 0 together with the optional delay. The button is
        // therefore enabled at 1.7 s normally, or at 0.2 s when instant.
        seq.Join(failScreen.transform.DOScale(Vector3.one, 0.15f));
        seq.AppendInterval(0.05f);
        seq.AppendCallback(() =>
                           {
                               loseButton.interactable = true;
                               Debug.Log("FailMenu called");
                           });
        // The listener is added on every call, so repeated FailMenu calls make one click run
        // FailNext several times.
        loseButton.onClick.AddListener(FailNext);
    }

    public void FailNext()
    {
        loseButton.interactable = false;
        HorizontalObject.SetActive(true);
        failScreen.SetActive(true);
        // Turning off interaction and raycasts on the fail screen keeps a second press from
        // starting another level change during the 0.15 s scale.
        failScreen.GetComponent<CanvasGroup>().interactable = false;
        failScreen.GetComponent<CanvasGroup>().blocksRaycasts = false;
        Sequence seq = DOTween.Sequence();
        seq.Join(failScreen.transform.DOScale(Vector3.one * 1.33f, 0.15f));
        seq.AppendCallback(() =>
                           {
                               GameMaster.ChangeLevel(1);
                               Debug.Log("FailMenu called to change level");
                           });
    }
}
