/*
 * Fire trap with two activation modes chosen by isOnePlay. In one-shot mode every effect plays
 * once and the trap destroys itself when the longest one has finished. Otherwise each activation
 * toggles isActive and, when it turns on, runs the effects while trapTrigger slides out and back.
 * TriggerEffect hits any IDamageable, parents players to trapTrigger and burns enemies, moving the
 * Fire_FX effect onto the enemy body.
 */
using System.Collections.Generic;
using Common.Audio;
using DG.Tweening;
using UnityEngine;

public class FireTrap : Trap
{
    public Transform trapTrigger;
    public List<ParticleSystem> FX;
    public float timeMoveTrigger;
    public float duration;
    public bool isActive;

    public bool isOnePlay;

    public override void ActivateTrap()
    {
        base.ActivateTrap();

        if (isOnePlay)
        {
            float longestDuration = 0;
            foreach (var effect in FX)
            {
                // The wait is the largest main duration; effects of 1.5 s and 3 s give 3 s.
                longestDuration = Mathf.Max(longestDuration, effect.main.duration);
                effect.Play();
            }

            // Invoke finds the method by its name, so DestroyTrap must keep that name. Clearing
            // isOnePlay sends later calls down the toggle path.
            Invoke("DestroyTrap", longestDuration);
            isOnePlay = false;
        }
        else
        {
            // A call made while isActive is true only flips it back to false and starts no tween.
            isActive = !isActive;

            if (isActive)
            {
                OnFX(true);
                trapTrigger.DOLocalMoveX(-timeMoveTrigger, 0.25f).OnComplete(delegate
                {
                    isActive = false;
                    OnFX(false);
                    // The trigger returns to local X 0 over 1 s, starting only after duration / 2.
                    trapTrigger.DOLocalMoveX(0, 1).SetDelay(duration / 2);
                });
            }
        }
    }

    public override void TriggerEffect(GameObject target)
    {
        if (target.GetComponent<IDamageable>() != null) target.GetComponent<IDamageable>().TakeHit(transform, null);

        switch (target.tag)
        {
            case "Player":
                target.transform.parent = trapTrigger;

                break;

            case "Enemy":

                Enemy enemy = target.GetComponent<Enemy>();
                enemy.StopAllCoroutines();
                enemy.agent.isStopped = true;
                enemy.agent.enabled = false;
                enemy.AI.EnableEnemyMovement(false);
                enemy.AI.ToIstakoFire(true);
                enemy.charController.enabled = false;

                trapTrigger.DOLocalMoveX(0, 1).SetDelay(duration / 2);

                AudioManager.PlaySFX(0);
                foreach (ParticleSystem item in FX)
                {
                    if (item.name == "Fire_FX") item.transform.parent = enemy.body.transform;

                    item.gameObject.SetActive(false);
                }


                Destroy(enemy.gameObject, 2);

                break;
        }
    }

    private void OnFX(bool on)
    {
        foreach (ParticleSystem item in FX)
        {
            if (on) item.Play();
            else item.Stop();
        }
    }

    public void DestroyTrap()
    {
        Destroy(gameObject);
    }
}
