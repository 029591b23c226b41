/*
 * Floor fan that lifts a player, spins them on the propeller and then throws them. ActivateTrap
 * plays the effect, raises triggerTrap before making this object's BoxCollider a trigger, and
 * starts an endless propeller spin. TriggerEffect handles only the Player tag. A player in super
 * power mode whose healingDefence is still off uses it up, evades and switches to ODMineState. Any
 * other player goes through a timed chain of slow motion, lift and launch, run by four coroutines
 * started together.
 */
using System.Collections;
using Common.Audio;
using DG.Tweening;
using UnityEngine;


public class FloorFanTrap : Trap
{
    public Transform propeller;

    public Transform triggerTrap;

    public Transform directionForce;
    public ParticleSystem FX;

    public float duration;

    public float timeRotate360;
    public float forceToTarget;
    public float forceUpMin; 
    public float forceUpMax;

    public float delayIsFly;
    public float delayKillSpaceMode;
    public float delayStartSlowmotion;

    public float timeTriggerCollMove;

    private void Start()
    {
    }

    public override void ActivateTrap()
    {
        base.ActivateTrap();


        FX.Play();
        triggerTrap.DOLocalMoveY(timeTriggerCollMove, 0.25f).OnComplete(delegate
        {
            if (this.GetComponent<BoxCollider>()) this.GetComponent<BoxCollider>().isTrigger = true;
        });


        PropellerAnimation();
    }

    public void PropellerAnimation()
    {
        // Adds timeRotate360 degrees about Y in each 1 s loop and restarts without end.
        propeller.DOLocalRotate(new Vector3(0, timeRotate360, 0), 1, RotateMode.WorldAxisAdd).SetRelative()
            .SetEase(Ease.InSine).SetLoops(-1, LoopType.Restart);
    }

    public override void TriggerEffect(GameObject target)
    {
        switch (target.tag)
        {
            case "Player":

                PlayerManager playerManager = target.GetComponent<PlayerManager>();

                if (playerManager.sPContainer.StateMachine.IsInSuperPowerMode && !playerManager.playerSPSecondMode.healingDefence)
                {
                    playerManager.playerSPSecondMode.healingDefence = true;

                    playerManager.playerDash.myInputProvider.OnInput(KeyType.evade);
                    playerManager.playerSPSecondMode.BlockActiveKill(playerManager.transform.position);
                    playerManager.sPContainer.StateMachine.RequestStateChange<ODMineState>();
                }
                else
                {
                    playerManager.playerDash.myInputProvider.OnInput(KeyType.evade);

                    // All four start at once and wait on their own. With delayIsFly 0.5 and
                    // delayKillSpaceMode 2, the player is lifted at 0.5 s, slow motion may be
                    // reset at 1 s and the launch comes at 2 s. If delayKillSpaceMode is shorter
                    // than delayIsFly, the launch runs first and the later lift leaves the body
                    // kinematic on the propeller.
                    StartCoroutine(ISetSlowmotion());
                    StartCoroutine(IOffSlowmotion());
                    StartCoroutine(IsFly());
                    StartCoroutine(IsDead());
                }


                IEnumerator ISetSlowmotion()
                {
                    GameStatesService.Instance.EnableWorldDotween(delayStartSlowmotion, 0.1f, 3);
                    yield break;
                }

                IEnumerator IOffSlowmotion()
                {
                    yield return new WaitForSeconds(delayKillSpaceMode / 2);
                    if (GameStatesService.Instance.isPlaying == false) GameStatesService.Instance.ResetWorldDotween();
                    yield break;
                }

                IEnumerator IsFly()
                {
                    yield return new WaitForSeconds(delayIsFly);
                    // Snapping the player to the trap and parenting them to the propeller makes
                    // them turn with the spin, and being kinematic keeps physics from moving them
                    // off it in the meantime.
                    target.transform.position = transform.position;

                    target.transform.parent = propeller.transform;
                    target.GetComponent<Rigidbody>().isKinematic = true;
                    triggerTrap.DOLocalMoveY(2, 0.15f);
                    yield break;
                }

                IEnumerator IsDead()
                {
                    yield return new WaitForSeconds(delayKillSpaceMode);
                    directionForce.gameObject.SetActive(true);
                    target.GetComponent<Rigidbody>().isKinematic = false;
                    // With float arguments, Random.Range gives a magnitude from forceUpMin to
                    // forceUpMax, both ends included.
                    target.GetComponent<Rigidbody>()
                        .AddForce(directionForce.forward * Random.Range(forceUpMin, forceUpMax),
                            ForceMode.Impulse);
                    yield break;
                }

                break;
        }
    }
}
