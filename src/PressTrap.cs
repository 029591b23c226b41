/*
 * Press that winds back, strikes and retracts on each activation. ActivateTrap chains three tweens
 * and holds isActive until the last one completes, while OnDisable kills the tweens and resets the
 * collider and the flag. TriggerEffect matches object names rather than tags: a player is forced
 * into NormalState and plays its lose animation, and an enemy is frozen, pushed down and destroyed
 * after 2 s.
 */
using DG.Tweening;
using UnityEngine;


public class PressTrap : Trap
{
    public Transform press;

    public Transform direction;
    public Collider collider;

    public float delayDeadEnemy;

    public float force;
    public float timeMoveForward;
    public float timeMoveBack;
    public float offset;
    public Ease ease;

    [HideInInspector] public bool isActive;

    public override void ActivateTrap()
    {
        // The base call runs even when the guard below returns early.
        base.ActivateTrap();
        // isActive blocks re-entry until the stroke ends or OnDisable clears it.
        if (isActive) return;
        isActive = true;

        collider.enabled = false;

        // One stroke lasts 0.5 + timeMoveForward + timeMoveBack seconds, so 0.3 and 1 give 1.8 s.
        // The collider stays off the whole time and comes back only when the press is at 0 again.
        press.DOLocalMoveX(-0.2f, 0.5f).SetEase(Ease.InCirc).OnComplete(
            delegate
            {
                press.DOLocalMoveX(offset, timeMoveForward).SetEase(ease)
                    .OnComplete(delegate
                    {
                        collider.enabled = false;
                        press.DOLocalMoveX(0, timeMoveBack).SetEase(ease)
                            .OnComplete(delegate { collider.enabled = true; isActive = false; });
                    });
            }
        );
    }

    public override void GetSettings()
    {
        // Caches the Collider on this object, which ActivateTrap and OnDisable switch on and off.
        collider = GetComponent<Collider>();
    }

    public override void TriggerEffect(GameObject target)
    {
        switch (target.name)
        {
            case "Player":

                PlayerManager playerManager = target.GetComponent<PlayerManager>();
                playerManager.sPContainer.StateMachine.RequestStateChange<NormalState>();

                playerManager.AnimationController.DoLose();

                break;

            case "Enemy":

                Enemy enemy = target.GetComponent<Enemy>();

                enemy.StopAllCoroutines();
                enemy.agent.isStopped = true;
                enemy.agent.enabled = false;
                enemy.AI.EnableEnemyMovement(false);
                enemy.AI.ToIstakoPress(true);

                enemy.body.AddComponent<Animator>();

                enemy.charController.enabled = false;
                // The body is placed at height 0.5 at the target's X and Z before the downward
                // impulse.
                enemy.body.transform.position =
                    new Vector3(target.transform.position.x, 0.5f, target.transform.position.z);
                enemy.rgForce.AddForce(Vector3.down * force, ForceMode.Impulse);

                Destroy(enemy.gameObject, 2);
                break;
        }
    }

    public void OnDisable()
    {
        transform.DOKill();
        press.transform.DOKill();
        collider.enabled = true;
        isActive = false;
    }
}
