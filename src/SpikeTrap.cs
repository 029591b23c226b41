/*
 * Spike that pops up after a delay and snaps back down. ActivateTrap tweens the spike to local Y
 * upPos and then resets it to downPos. TriggerEffect matches names, ignores players and kills
 * enemies after 2 s.
 */
using DG.Tweening;
using UnityEngine;

public class SpikeTrap : Trap
{
    public GameObject spike;
    public Collider spikeCollider;

    public float timeUp;
    public float delayUp;

    public Ease curveUp;

    public Vector3 forceToTarget;

    [HideInInspector] public float upPos;
    [HideInInspector] public Vector3 downPos;


    private void Start()
    {
        // Start overwrites these hidden fields, so values set on them before Start runs are lost.
        upPos = 0.25f;
        downPos = new Vector3(0, -0.5f, 0);
    }

    public override void ActivateTrap()
    {
        base.ActivateTrap();
        spike.transform.DOLocalMoveY(upPos, timeUp)
            .SetDelay(delayUp).SetEase(curveUp).OnComplete(delegate { spike.transform.localPosition = downPos; });
    }

    public override void GetSettings()
    {
    }

    public override void TriggerEffect(GameObject target)
    {
        switch (target.name)
        {
            case "Player":
                break;

            case "Enemy":

                Enemy enemy = target.GetComponent<Enemy>();
                enemy.StopAllCoroutines();
                enemy.agent.isStopped = true;
                enemy.agent.enabled = false;
                enemy.charController.enabled = false;

                enemy.AI.EnableEnemyMovement(false);
                enemy.AI.ToIstakoSpike(true);

                Destroy(enemy.gameObject, 2);

                break;
        }
    }
}
