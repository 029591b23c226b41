/*
 * Keeps the booster list, tracks which booster is active and runs each booster's countdown timer.
 * Awake publishes the static instance, and Initialize must run before the timers are used: it
 * restores each count to its default, switches each timer off, takes one use from the booster
 * already enabled, then restarts the timers. SetBooster and DeactivateBooster later move the
 * enabled flag between boosters and hand off to ScoreController's weapon handler, which reads
 * activeBooster back when it respawns a held booster shell.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BoostersManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check, so the last manager to wake is the one other scripts reach; it
    /// must exist before WeaponHandler.SpawnBoosterShell reads it.
    /// </summary>
    public static BoostersManager instance;


    /// <summary>
    /// Can be null after Initialize when no booster is enabled; DeactivateBooster reads it without
    /// a check, so it must be set before that call.
    /// </summary>
    public Booster activeBooster;
    public List<Booster> boosters;

    private void Awake()
    {
        instance = this;
    }

    public void Initialize()
    {
        for (int i = 0; i < boosters.Count; i++)
        {
            boosters[i].count = boosters[i].defaultCount;
            if(boosters[i].timer != null)
            {
                boosters[i].timer.TurnOff();
                // The timer is disabled as well as turned off, so only boosters that
                // PreloadBoostersTimers restarts end up with an enabled timer.
                boosters[i].timer.enabled = false;
            }
        }

        // With no enabled booster, Find returns null and nothing is taken off.
        activeBooster = boosters.Find(x => x.isEnabled == true);
        if (activeBooster != null)
            activeBooster.count--;

        PreloadBoostersTimers();
    }

    public void PreloadBoostersTimers()
    {
        for (int i = 0; i < boosters.Count; i++)
        {
            // Each lambda below captures this per-iteration copy; a for loop shares one i across
            // iterations, so capturing i would point every closure at the final index.
            int index = i;
            if (boosters[index].timer != null)
            {
                // A boosterTimer of zero means no countdown, and the booster is skipped.
                if (boosters[index].boosterTimer != 0)
                {
                    if (boosters[index].boosterTimeCount == 0)
                    {
                        // Seeds the countdown one below the full timer, for example a boosterTimer
                        // of 10 gives 9; no tween runs in this branch.
                        boosters[index].boosterTimeCount = boosters[index].boosterTimer - 1;
                        boosters[index].timer.enabled = true;
                        boosters[index].timer.TurnOn();
                    }
                    else
                    {
                        bool isCounted = true;
                        // Each pass through this branch adds another handler; when the timer
                        // switches off, the count drops to zero.
                        boosters[index].timer.onTimerOff += ()=> boosters[index].boosterTimeCount = 0;
                        boosters[index].timer.enabled = true;
                        boosters[index].timer.TurnOn();
                        Debug.LogError(boosters[index].boosterTimeCount);
                        // Tweens the stored count linearly to zero over boosterTimer seconds, for
                        // example from 4 down to 0 across 10 seconds.
                        DOTween.To(()=> boosters[index].boosterTimeCount, x => boosters[index].boosterTimeCount = x, 0, boosters[index].boosterTimer)
                            .OnUpdate(() => 
                                {
                                    // Zero is reached on the tween's final update, so the count
                                    // ends reset to boosterTimer - 1; isCounted keeps that reset
                                    // to a single time.
                                    if (boosters[index].boosterTimeCount <= 0 && isCounted)
                                    {
                                        boosters[index].boosterTimeCount =
                                            boosters[index].boosterTimer - 1;
                                        isCounted = false;
                                    }
                                })
                            .SetEase(Ease.Linear);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Boosters are matched by boosterId, so currentBuster must not be null; the last list entry
    /// with that id becomes activeBooster.
    /// </summary>
    public void SetBooster(Booster currentBuster, bool takeAnimation)
    {
        // The decrement goes to the booster that was enabled before this call; activeBooster
        // then moves to the booster enabled below. With none enabled, nothing is taken off.
        activeBooster = boosters.Find(x => x.isEnabled == true);
        if (activeBooster != null)
            activeBooster.count--;
        for (int i = 0; i < boosters.Count; i++)
        {
            if(boosters[i].boosterId != currentBuster.boosterId)
            {
                boosters[i].isEnabled = false;
                // Only a booster that was counting has its timer disabled, so such a booster needs
                // a non-null timer.
                if(boosters[i].isCountingBooster)
                {
                    boosters[i].isCountingBooster = false;
                    boosters[i].timer.enabled = false;
                }
            }
            else
            {
                boosters[i].isEnabled = true;
                activeBooster = boosters[i];
            }
        }
        // The flags above are already changed even when the weapon handler ignores the call in
        // hands_shot mode.
        ScoreController.instance.weaponHandler.ChangeWeaponMode(currentBuster, takeAnimation);
    }

    /// <summary>
    /// Falls back to the booster with id "classic_knife"; if no entry has that id, activeBooster
    /// becomes null and the next line throws whenever instant is false. With instant true, the
    /// fallback stays disabled.
    /// </summary>
    public void DeactivateBooster(bool takeAnimation, bool instant)
    {
        activeBooster.isEnabled = false;
        activeBooster = boosters.Find(x => x.boosterId == "classic_knife");
        
        if(instant == false)
            activeBooster.isEnabled = true;
        
        ScoreController.instance.weaponHandler.SetDefaultWeapon(takeAnimation);
    }
}
