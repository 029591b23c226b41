/*
 * Holds a projectile's particle effects and handles its impact. Hit freezes the rigidbody and, for
 * walls, parents the projectile to the wall; the next collision plays the souls effect at the
 * projectile, destroys the flight and hit effects, and asks a SnapFinger on the struck object to
 * KillAll. EnableAutoDestroy removes the object after ten seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ThanosShell : MonoBehaviour, IShell
{
    [Header("Components")]
    public float soulsDelay = 0.3f;
    public ParticleSystem FX;
    public ParticleSystem FXHit;
    public ParticleSystem FXSouls;
    public Rigidbody rg;

    [Header("Get parameters")]
    [HideInInspector] public bool isCollision = false;
    [HideInInspector] public Vector3 knifeDirection;

    [Header("Tweens")]
    private Tween deathTween;

    public void LaunchShell(Vector3 positionToWorld)
    {
        
    }

    public void Hit(GameObject target)
    {
        isCollision = true;
        // FreezeAll stops movement and rotation while the body stays non-kinematic, so collisions
        // can still arrive.
        rg.constraints = RigidbodyConstraints.FreezeAll;

        if (target.tag == "Wall")
        {
            transform.parent = target.transform;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Only reacts after Hit has run; FX is nulled by Unity on destroy, so this check
        // stops repeated collisions from replaying it.
        if (isCollision && FX != null)
        {
            FXSouls.transform.position = transform.position;
            FXSouls.Play(true);
            Destroy(FX.gameObject);
            Destroy(FXHit.gameObject);

            // A zero delay defers the SnapFinger lookup to DOTween's next update, outside the
            // physics callback.
            DOVirtual.DelayedCall(0f, () =>
            {
                if (collision.gameObject.TryGetComponent(out SnapFinger snapFinger))
                    snapFinger.KillAll();
            });
        }
    }

    public void EnableAutoDestroy()
    {
        deathTween = DOVirtual.DelayedCall(10f, () =>
        {
            Destroy(gameObject);
            deathTween = null;
        });
    }

    public void OnDestroy()
    {
        if (deathTween != null)
        {
            // Completing the delayed call runs its callback, so an auto-destroy in progress still
            // clears its reference.
            deathTween.Kill(true);
        }
    }
}
