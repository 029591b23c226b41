/*
 * Waits until EnemyStats reports loaded, shows a consent panel when needed and pauses until it is
 * dismissed, fills the slider, shrinks it, then loads the Onboarding or Game scene depending on
 * the saved inventory. Awake publishes the component through a static field, and InvokeWait and
 * InvokeBool let other code schedule actions on its coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using DG.Tweening;

public class Loading : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened Loading.
    /// </summary>
    public static Loading instance;

    public Slider loadingSlider;
    public CanvasGroup gdpr;

    /// <summary>
    /// Set by ShowGDPR and cleared only in AgreeGDPR's fade-out callback; LoadingCoroutine waits on
    /// it.
    /// </summary>
    bool waitForGdpr;
    /// <summary>
    /// Seconds used both for the slider fill and for the wait after it.
    /// </summary>
    public float timeOut;

    void Awake()
    {
        instance = this;
    }

    public void InvokeWait(System.Action action, float seconds)
    {
        StartCoroutine(InvokeAfter(action, seconds));
    }

    // Runs the action on the next frame, outside the caller's callback.
    public void InvokeBool(System.Action action)
    {
        StartCoroutine(InvokeAfter(action, 0));
    }

    /// <summary>
    /// The action runs on this component's coroutine, so it is dropped if the object is disabled or
    /// destroyed before the delay ends.
    /// </summary>
    IEnumerator InvokeAfter(System.Action action, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadingCoroutine());
    }

    IEnumerator LoadingCoroutine()
    {
        // Polls once per frame with no time limit.
        while (!EnemyStats.loaded)
            yield return null;

        bool adFree = Tools.GetBool(J.Save.adFree);

        Inventory inventory = DataSaver.Get<Inventory>(J.Save.inventory);

        // The panel appears only when consent is unanswered, the game is not ad-free and no Hub
        // instance exists.
        if (!inventory.answeredGDPR && !adFree && Hub.instance == null)
            ShowGDPR();

        while (waitForGdpr)
            yield return null;

        // The wait matches the tween's duration, so the scene changes only after a full bar.
        loadingSlider.DOValue(1, timeOut);
        yield return new WaitForSeconds(timeOut);

        loadingSlider.transform.parent.DOScale(0, J.animTime * 1.3f).SetEase(Ease.InBack);
        yield return new WaitForSeconds(J.animTime * 1.3f);

        Inventory inv = DataSaver.Get<Inventory>(J.Save.inventory);        

        if (!inv.onboardingDone)
            SceneManager.LoadScene("Onboarding");
        else
            SceneManager.LoadScene("Game");
    }

    public void GDPRLinks()
    {
        Application.OpenURL(Tools.linkToTerms);
    }

    public void ShowGDPR()
    {
        waitForGdpr = true;
        gdpr.blocksRaycasts = true;
        gdpr.transform.DOScale(1, J.animTime).SetEase(Ease.OutBack);
        gdpr.DOFade(1, J.animTime);
    }

    public void AgreeGDPR()
    {
        // The flag and raycast blocking clear only when the fade completes, so loading resumes
        // after the panel has fully vanished.
        gdpr.transform.DOScale(0, J.animTime).SetEase(Ease.InBack);
        gdpr.DOFade(0, J.animTime).OnComplete(() =>
        {
            waitForGdpr = false;
            gdpr.blocksRaycasts = false;
        });
    }
}
