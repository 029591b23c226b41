/*
 * Flies a helicopter or spaceship from its start position to a drop point, lowers it there, starts
 * the infantry buster in the game manager and then destroys itself. RunHelicopter starts Fly and
 * sets the rotor tweens spinning. Fly builds a chain of DOTween moves in which each leg starts
 * from the previous leg's OnComplete, so the legs play strictly in order. The coroutine only
 * launches that chain and ends at once; all the timing lives in the tweens. The two transport
 * types run the same sequence and differ only in the z values of their targets.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class Helycopter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last and is usable only after that.
    /// </summary>
    public static Helycopter instance; 
    public TransportType transportType;
    public GameObject body;
    public GameObject[] vanesUp;
    public GameObject vaneBack;
    public GameObject parentTpPoints;
    public GameObject parentHsPoints;
    /// <summary>
    /// Climb in units added to the starting y in Fly's first move.
    /// </summary>
    public float height;
    /// <summary>
    /// Seconds for the first climb and also for the final 3.5-unit rise over the drop point.
    /// </summary>
    public float timeUp;
    public float timeFly;
    public float timeRotate;
    public float rotation;
    public GameObject door;
    public ParticleSystem[] fireFXs;

    public enum TransportType
    {
        Helycopter,
        SpaceShip
    }
    
    public void Awake()
    {
        instance = this; 
    }

    void Start()
    {
        
    }

    public void RunHelicopter()
    {
        // Fly ends on its first step, so this only launches the move chain, and the rotor tweens
        // below start in the same frame.
        StartCoroutine(Fly());
        Tween upVanesTween = default(Tween);
        
        // Keeps each vane's own x and z tilt, in degrees.
        upVanesTween = vanesUp[0].transform.DORotate(new Vector3(vanesUp[0].transform.localEulerAngles.x, -rotation,
                vanesUp[0].transform.localEulerAngles.z), timeRotate).SetLoops(-1)
            .OnPause(() => { upVanesTween.Restart(); })
            .OnComplete(() => { upVanesTween.Restart(); });

        // A second endless tween on the same vane toward +rotation, starting 0.05 s later; the
        // callbacks above capture the variable, so after this reassignment they refer to this
        // second tween.
        upVanesTween = vanesUp[0].transform.DORotate(new Vector3(vanesUp[0].transform.localEulerAngles.x, rotation,
                vanesUp[0].transform.localEulerAngles.z), timeRotate).SetLoops(-1).SetDelay(0.05f);
        
        Tween backVanesTween = default(Tween);
        
        backVanesTween = vaneBack.transform.DORotate(new Vector3(vaneBack.transform.localEulerAngles.x, -rotation,
                vaneBack.transform.localEulerAngles.z), timeRotate).SetLoops(-1)
            .OnPause(() => { backVanesTween.Restart(); })
            .OnComplete(() => { backVanesTween.Restart(); });

        backVanesTween = vaneBack.transform.DORotate(new Vector3(vaneBack.transform.localEulerAngles.x, rotation,
                vaneBack.transform.localEulerAngles.z), timeRotate).SetLoops(-1).SetDelay(0.05f);
    }
    
    public IEnumerator Fly(float delay = 0.2f)
    {
        // If transportType matches neither branch, nothing moves and this method never destroys
        // the object.
        if (transportType == TransportType.Helycopter) transform.DOMove(new Vector3(
            transform.localPosition.x,
            transform.localPosition.y + height,
            transform.localPosition.z), timeUp).OnComplete(() =>
        {
            // Flies to the hold point's x and y with z set to -90, taking timeFly seconds.
            transform.DOLocalMove(new Vector3(parentHsPoints.transform.position.x, parentHsPoints.transform.position.y,-90),
                timeFly).OnComplete(() =>
            {
                transform.DOLocalMove(
                    new Vector3(parentTpPoints.transform.position.x, parentTpPoints.transform.position.y,10), timeFly).OnComplete(() =>
                {
                    // Drop then rise: with the drop point at y = 8, the craft goes down to y = 3
                    // in 1.5 s, then up to y = 6.5 over timeUp.
                    transform.DOLocalMove(
                        new Vector3(parentTpPoints.transform.position.x, parentTpPoints.transform.position.y - 5, 10),
                        1.5f).OnComplete(() =>
                    {
                        transform.DOLocalMove(
                            new Vector3(parentTpPoints.transform.position.x, parentTpPoints.transform.position.y - 1.5f, 10),
                            timeUp).OnComplete(() =>
                        {
                            // Waits 0.5 s after the last move before spawning, then destroys the
                            // craft; by then every move in the chain has completed.
                            DOVirtual.DelayedCall(0.5f, () =>
                            {
                                var scene = TanksMPGameManager.instance;
                                // The buster looked up is the InfantryBuster; the two types after
                                // AUTO_SPAWN are passed through as given.
                                var buster = scene.GetBusterByType(Common.BusterTypes.InfantryBuster);
                                scene.StartBuster(buster, TanksMPGameManager.eBusterActivateMode.AUTO_SPAWN,
                                    Common.BusterTypes.InfantryBuster, Common.BusterTypes.ShieldBuster);
                                Destroy(gameObject); 
                            });
                        });
                    });
                });
            });
        });

        else if (transportType == TransportType.SpaceShip) transform.DOMove(new Vector3(
            transform.localPosition.x,
            transform.localPosition.y + height,
            transform.localPosition.z), timeUp).OnComplete(() =>
        {
            // Same legs as the helicopter branch, but with z = 30 for the hold point and z = 25
            // afterwards.
            transform.DOLocalMove(new Vector3(parentHsPoints.transform.position.x, parentHsPoints.transform.position.y,30),
                timeFly).OnComplete(() =>
            {
                transform.DOLocalMove(
                    new Vector3(parentTpPoints.transform.position.x, parentTpPoints.transform.position.y,25), timeFly).OnComplete(() =>
                {
                    transform.DOLocalMove(
                        new Vector3(parentTpPoints.transform.position.x, parentTpPoints.transform.position.y - 5, 25),
                        1.5f).OnComplete(() =>
                    {
                        transform.DOLocalMove(
                            new Vector3(parentTpPoints.transform.position.x, parentTpPoints.transform.position.y - 1.5f, 25),
                            timeUp).OnComplete(() =>
                        {
                            DOVirtual.DelayedCall(0.5f, () =>
                            {
                                var scene = TanksMPGameManager.instance;
                                var buster = scene.GetBusterByType(Common.BusterTypes.InfantryBuster);
                                scene.StartBuster(buster, TanksMPGameManager.eBusterActivateMode.AUTO_SPAWN,
                                    Common.BusterTypes.InfantryBuster, Common.BusterTypes.ShieldBuster);
                                Destroy(gameObject); 
                            });
                        });
                    });
                });
            });
        });

        // Ends the coroutine on its first step; nothing waits here.
        yield break;
    }
}
