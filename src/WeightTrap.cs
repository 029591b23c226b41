/*
 * Hanging weight that falls when a shell hits it. Both hit methods pass a mass to ForceOnKill,
 * which frees the rigidbody and pushes it down. TriggerEffect matches by name and returns a player
 * to NormalState, unless they are in super power mode with healingDefence still off.
 */
using DG.Tweening;
using UnityEngine;

public class WeightTrap : Trap, IDamageable
{
    public Rigidbody rg;
    public Vector3 radiusShakeEnemy;

    public bool onKill;

    public int damage;

    public bool isActive;
    public bool ignoreEnemy;
    public bool addForce;
    public float force;

    public void FixedUpdate()
    {
    }

    public void ForceDown()
    {
        // The push is scaled by frame time: a force of 100 with a deltaTime of 0.02 gives an
        // impulse of 2.
        rg.AddForce(Vector3.down * force * Time.deltaTime, ForceMode.Impulse);
    }

    public void ForceOnKill(Shell shell, float mass)
    {
        // The hit releases the weight; it drops with the shell's momentum, plus its own push.
        onKill = true;
        isActive = true;
        rg.isKinematic = false;
        // The impulse equals the mass, so a mass of 2 gives a downward impulse of 2.
        rg.AddForce(Vector3.down * mass, ForceMode.Impulse);
        if (addForce) ForceDown();
    }

    public override void GetSettings()
    {
    }

    public void TakeHit(Transform targetHit, Shell shell)
    {
        ForceOnKill(shell, shell.GetComponent<Rigidbody>().mass);
    }

    public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
    {
        ForceOnKill(shellObj.GetComponent<Shell>(), shell.GetMass());
    }

    public override void TriggerEffect(GameObject target)
    {
        switch (target.name)
        {
            case "Player":
                if (target.GetComponent<PlayerManager>().sPContainer.StateMachine.IsInSuperPowerMode &&
                    !target.GetComponent<PlayerManager>().playerSPSecondMode.healingDefence) return;

                target.GetComponent<PlayerManager>().sPContainer.StateMachine.RequestStateChange<NormalState>();
                break;
        }
    }
}
