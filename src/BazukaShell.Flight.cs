/*
 * Drives a fired shell that times its flight from each enable and explodes when that time runs out
 * or when it hits an object tagged EndPoint. Both paths spawn the explosion prefab at the shell,
 * destroy it after about a second, detach the trail particles and deactivate the shell. The
 * timeout path waits one second before deactivating, while a collision deactivates at once.
 */
using System.Collections;
using UnityEngine;

public partial class BazukaShell : MonoBehaviour, IShell{
    public GameObject shotExplosionObj;
    public GameObject liveParticles;
    public Rigidbody rb;
    float startTime;
    public float endTime;
    public Animator anim;
    void FixedUpdate(){
    }
    void OnEnable(){
        // Restarting the clock on every enable lets a reused shell time its new flight from zero.
        startTime = Time.time;
    }
    // Update is called once per frame
    void Update(){
        // A shell still flying endTime seconds after it was enabled blows up by itself.
        if (startTime >= 0f && Time.time - startTime >= endTime) {
            // Setting startTime negative fails the guard above, so the timeout explosion starts
            // only once per enable.
            startTime = -1f;
            StartCoroutine(dieBullet());
        }
    }
    IEnumerator dieBullet(){
        GameObject gameObjectExplosed;
        gameObjectExplosed = Instantiate(shotExplosionObj, this.transform.position, this.transform.rotation);
        liveParticles.transform.SetParent(null);
        Destroy(gameObjectExplosed, 1);
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
    void OnCollisionEnter (Collision other) {
        if (other.gameObject.CompareTag ("EndPoint")) {
            GameObject gameObjectExplosed;
            gameObjectExplosed = Instantiate (shotExplosionObj, this.transform.position, this.transform.rotation);
            liveParticles.transform.SetParent (null);
            Destroy (gameObjectExplosed, 1.2f);
            gameObject.SetActive (false);
        }
    }
}
