/*
 * Swinging block that knocks players away. Awake turns mainBlock 90 degrees back about Z.
 * ActivateTrap makes the child BoxCollider a trigger, removes the ball after 7 s, and starts
 * either a short twitch or an endless swing.
 */
using DG.Tweening;
using UnityEngine;

public class PendulumTrap : Trap
{
    public Rigidbody ball;
    public Transform mainBlock;

    public Transform directionForce;

    public float forceToTarget;

    public bool hideStart;

    private void Awake()
    {
        mainBlock.eulerAngles = new Vector3(0, 0, mainBlock.eulerAngles.z - 90);
    }

    public override void GetSettings()
    {
        
    }

    public override void ActivateTrap()
    {
        base.ActivateTrap();

        if (ball) Destroy(ball.gameObject, 7);

        if (GetComponentInChildren<BoxCollider>()) GetComponentInChildren<BoxCollider>().isTrigger = true;

        // Both targets are taken from the current Z angle at call time. With hideStart the block
        // goes 15 degrees out and back once, over 1 s in all; otherwise it swings 180 degrees
        // every 2 s, back and forth forever.
        if (hideStart)
            mainBlock.DORotate(new Vector3(0, 0, mainBlock.eulerAngles.z + 15), 0.5f).SetEase(Ease.Linear)
                .SetLoops(2, LoopType.Yoyo);
        else
            mainBlock.DORotate(new Vector3(0, 0, mainBlock.eulerAngles.z + 180), 2f).SetEase(Ease.Linear)
                .SetLoops(-1, LoopType.Yoyo);
    }


    public override void TriggerEffect(GameObject target)
    {
        switch (target.tag)
        {

            case "Player":
                
                PlayerManager playerManager = target.GetComponent<PlayerManager>();
                if (playerManager.sPContainer.StateMachine.IsInSuperPowerMode && !playerManager.playerSPSecondMode.healingDefence)
                    playerManager.playerSPSecondMode.healingDefence = true;
                
                // Every player gets this impulse, whether or not healingDefence was just set.
                target.GetComponent<Rigidbody>().AddForce(directionForce.forward * forceToTarget, ForceMode.Impulse);
                break;
        }
    }
}
