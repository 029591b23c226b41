/*
 * Drives a hostage that the player's tank rescues by driving near it. While no wave is
 * initialising, each frame it scans a sphere for the player tank's hull or turret and, if it finds
 * one, marks the hostage saved and swaps in the saved face material. CheckSaved picks a helicopter
 * drop point from the four tagged check points and hands it to Run. Run registers the point index
 * with the helicopter spawn controller, plays a voice line, freezes the ragdoll and walks the
 * hostage along that point's waypoints. Hits destroy the hostage unless it is already saved.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Prinodex.Buster;
using UnityEngine;

public class Hostage : MonoBehaviour, IDamageable
{
    public TypeHostage typeHostage;
    public GameObject reward;
    public GameObject help;
    public Animator anim;
    public Material faceSave;
    public MeshRenderer face;
    public SkinnedMeshRenderer mesh;
    public List<Rigidbody> rgSegments;
    [HideInInspector] public Collider[] nearbyEnemies;
    [HideInInspector] public List<GameObject> hostageChekPoints;
    public float radius;
    [HideInInspector] public bool isSaved;
    [HideInInspector] public bool isDead;
    public GameObject raycastObject;
    [HideInInspector] public Vector3 movePosition;
    [HideInInspector] public bool playerInRange;
    public Animator animator => anim;
    /// <summary>
    /// Looks the component up again on every access.
    /// </summary>
    public UnityEngine.AI.NavMeshAgent agent => GetComponent<UnityEngine.AI.NavMeshAgent>();
    
    public enum TypeHostage
    {
        Male,
        Female
    }
    
    public void Awake()
    {
    }

    public void Update()
    {
        // The scan runs every frame this flag is false, and each frame the player stays inside
        // radius starts another Save coroutine.
        if (!TanksMPGameManager.instance.isWaveInit) CheckEnemy();
    }

    public void CheckEnemy()
    {
        // Every collider inside radius is checked, not just tanks; for each one the hull trigger
        // is tried before the turret trigger.
        nearbyEnemies = Physics.OverlapSphere(transform.position, radius);
        
        foreach (var nearbyEnemy in nearbyEnemies)
        {
            var hull_id = nearbyEnemy.GetComponent<HullTriggerId>();
            var turret_id = nearbyEnemy.GetComponent<TurretTriggerId>();
            
            if (hull_id != null)
            {
                if (hull_id.m_tank == TanksMPGameManager.instance.m_playerTank) StartCoroutine(Save(1));
            }else if (turret_id != null)
                {   
                    if (turret_id.m_tank == TanksMPGameManager.instance.m_playerTank) StartCoroutine(Save(1));
                }
        }
    }

    public void CheckSaved()
    {        
        hostageChekPoints = GameObject.FindGameObjectsWithTag("HostageCheckPoints").ToList();
        
        // Does nothing unless exactly four check points exist in the scene.
        if (hostageChekPoints.Count == 4)
        {            
            // The point number counts down from 4 for each check point farther than 5 units away;
            // a dead hostage starts one lower.
            var point = 4;
            
            // A dead hostage calls Run(3) before the loop; Run ignores calls once isSaved is set,
            // so this first call wins over any from the loop.
            if (isDead)
            {
                point--;
                Debug.LogError(point);
                Run(point);
            }
            
            for (int i = 0; i < hostageChekPoints.Count; i++)
            {
                // Example: distances 12, 4, 3, 9 lower point to 3 at the first check point and
                // call Run(3) at the second; the Run(3) at the third is ignored because the
                // hostage is saved by then.
                if (Vector3.Distance(hostageChekPoints[i].transform.position,
                    transform.position) <= 5) Run(point);
                else point--;
            }
        }

        return;
    }
    
    public IEnumerator Save(float delay)
    {
        // The wait happens only when already saved; Run sets isSaved before calling Save(0), so
        // that path waits zero seconds and then applies the material.
        if (isSaved) yield return new WaitForSeconds(delay);

        if (!isDead)
        {
            // The face renderer takes priority; the skinned mesh gets faceSave only when there is
            // no face.
            if (face != null)
            {
                face.material = faceSave;
            }else if (mesh != null)
                {
                    mesh.material = faceSave;
                }
            
            isSaved = true;
        }
    }

    public void Run(int numberPoint)
    {
        var player = BaseTankController.player;
        var cameraAudio = player.GetComponent<CameraAudio>();

        if (!isSaved)
        {
            isSaved = true;
            StartCoroutine(Save(0));
            
            // numberPoint is 1-based, so index numberPoint - 1 is stored here and used for points
            // below.
            TanksMPGameManager.instance.
                helicopterSpawnController.pointIndexes.Add(numberPoint - 1);
        
            // Voice clips are chosen by fixed slot in the player's CameraAudio list: 12 for
            // female, 11 for male.
            if(typeHostage == TypeHostage.Female) cameraAudio.audio[12].Play(); 
            if(typeHostage == TypeHostage.Male) cameraAudio.audio[11].Play();
            
            if(rgSegments.Count != 0)
            {
                // Rigidbodies become kinematic with zero velocity so the tweens can move the body
                // without physics pulling it; UnFreezeRg reverses only the kinematic and collision
                // flags.
                foreach (var item in rgSegments)
                {
                    item.detectCollisions = false;
                    item.velocity = Vector3.zero;
                    item.angularVelocity = Vector3.zero;
                    item.isKinematic = true;    
                }
            }
            
            // Requires RoboMove and RoboController on this object; anim.speed 0 holds the pose
            // until Jump sets it back to 1.
            GetComponent<RoboMove>().enabled = false;
            GetComponent<RoboController>().enabled = false;
            anim.speed = 0;
            // Layer 0 is Unity's Default layer.
            gameObject.layer = 0;
            
            var transformHostage = transform;
            var point = TanksMPGameManager.instance.helicopterSpawnController.points[numberPoint - 1];
            var waypoints = point.waypoints;

            // Each move tween waits for the ones before it, so the waypoints are walked in order;
            // intermediate waypoints are raised by 1 unit.
            for (int i = 0; i < waypoints.Count; i++)
            {
                var waypointPosVector3 = waypoints[i].transform.localPosition;
                
                // With three waypoints the moves run over 0–2 s, 2–4 s and 4–6 s; Jump runs as
                // each starts and ends.
                if(i != (waypoints.Count - 1))
                    transformHostage.DOLocalMove(new Vector3(waypointPosVector3.x, waypointPosVector3.y += 1f, 
                        waypointPosVector3.z), 2f).SetDelay(2f * i).OnComplete(Jump).OnPlay(Jump);
                else transformHostage.DOLocalMove(waypointPosVector3, 2f).SetDelay(2f * i).OnComplete(Jump).OnPlay(Jump);
            }
        }
        else return;
    }
    
    public void Jump()
    {
        anim.speed = 1;
    }

    public void UnFreezeRg()
    {
        if(rgSegments.Count != 0)
        {
            foreach (var item in rgSegments)
            {
                item.isKinematic = false;    
                item.detectCollisions = true;    
            }
        }
    }

    public void TakeHit(Transform targetHit, Shell shell)
    {
        // Saved hostages ignore hits; otherwise any pending Save coroutines are stopped before the
        // object is destroyed.
        if (isSaved) return;
        StopAllCoroutines();
        
        isDead = true;
        Destroy(gameObject);
    }

    public void Revive()
    {
        // Requires hostageChekPoints to hold at least one entry; CheckSaved then rebuilds the list
        // from the tagged scene objects.
        hostageChekPoints.RemoveAt(0);
        isDead = false;
        
        CheckSaved();
    }
    
    public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
    {
        // TakeHit does not read the shell, so null is passed.
        TakeHit(targetHit, null);
    }
}
