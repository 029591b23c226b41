/*
 * Spins a fan and flings whatever enters its trigger. ActivateTrap starts the particle effect,
 * slides triggerTrap and then makes this object's BoxCollider a trigger, and sets the propeller
 * turning without end. TriggerEffect then acts by tag: a player is parented to triggerTrap and
 * pushed along directionForce.forward at once, while an enemy is frozen, parented, launched after
 * delayDeadEnemy and destroyed after twice duration.
 */
using System.Collections;
using Common.Audio;
using DG.Tweening;
using UnityEngine;

public class FanTrap : Trap
{
    public Transform bodyPropeller;
    public Transform propeller;
    public Transform triggerTrap;
    public Transform directionForce;
    public ParticleSystem FX;

    public float duration;
    public float timeRotate360;
    public float angleRotateOffset;
    public float angleRotateSpeed;
    public float forceToTarget;
    public float forceUp;
    public float delayDeadEnemy;

    [HideInInspector] public float timeTriggerCollMove;

    public override void ActivateTrap()
    {
        base.ActivateTrap();

        FX.Play();
        // Here timeTriggerCollMove is the target local X, reached in 0.25 s; the collider becomes
        // a trigger only once that slide ends.
        triggerTrap.DOLocalMoveX(timeTriggerCollMove, 0.25f).OnComplete(delegate
        {
            if (this.GetComponent<BoxCollider>()) this.GetComponent<BoxCollider>().isTrigger = true;
        });

        // The first term is zero, so each loop adds timeRotate360 * angleRotateSpeed degrees about
        // Y over angleRotateOffset seconds; for 360 and 2 that is 720 degrees per loop, restarting
        // forever.
        propeller.DOLocalRotate(new Vector3(0, (0 * angleRotateOffset) + (timeRotate360 * angleRotateSpeed), 0),
                angleRotateOffset, RotateMode.WorldAxisAdd).SetRelative()
            .SetEase(Ease.InSine).SetLoops(-1, LoopType.Restart);
    }

    public override void TriggerEffect(GameObject target)
    {
        switch (target.tag)
        {
            case "Player":

                target.transform.SetParent(triggerTrap.transform);
                bodyPropeller.DOLocalMoveY(4, timeTriggerCollMove).SetEase(Ease.InSine);
                directionForce.gameObject.SetActive(true);
                target.GetComponent<Rigidbody>().AddForce(directionForce.forward * forceToTarget);
                break;

            case "Enemy":

                Enemy enemy = target.GetComponent<Enemy>();
                enemy.StopAllCoroutines();

                enemy.AI.EnableEnemyMovement(false);
                enemy.agent.isStopped = true;
                enemy.charController.enabled = false;

                AudioManager.PlaySFX(0);

                enemy.agent.transform.parent = triggerTrap;
                bodyPropeller.DOLocalMoveY(4, timeTriggerCollMove).SetEase(Ease.InSine);

                // Started on the trap, not the enemy, so the enemy's StopAllCoroutines call above
                // does not cancel this delayed launch.
                StartCoroutine(ForceAtOtherTarget());

                IEnumerator ForceAtOtherTarget()
                {
                    yield return new WaitForSeconds(delayDeadEnemy);
                    directionForce.gameObject.SetActive(true);
                    enemy.rgForce.AddForce(directionForce.forward * forceToTarget, ForceMode.Impulse);
                    yield return null;

                }

                Destroy(enemy.gameObject, duration * 2);

                break;
        }
    }
}
