/*
 * Marks a point on the route and keeps the enemies tied to it. AssignClosestEnemies rebuilds
 * enemiesList from an overlap sphere of radius raduis on the Enemy layer, keeping only colliders
 * tagged "enemy". It then appends any of the player's enemyInBattle objects not yet listed.
 * AddEnemyToWaypoint and RemoveFromWaypoint keep this list and the player's battle list in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Waypoint : MonoBehaviour
{
    public enum Type { Default, Finish, Enemy };
    public Type type;
    public int id;
    public bool isFirstWaypointOnFinishPlatform;
    [HideInInspector] public List<Drone> enemiesToDeath = new List<Drone>();
    [HideInInspector] public List<GameObject> enemies = new List<GameObject>();
    [HideInInspector] public List<GameObject> drones = new List<GameObject>();

    /* Jump */
    public bool isJump;
    public float jumpPower;
    public float delayJump;

    /* Enemies */
    public List<Collider> enemiesList;
    public float raduis;

    /* Trigger */
    public bool trigger;
    public Waypoint triggerWaypoint;

    /* Look */
    public float delayLook;
    public Transform targetWhileDelay;

    /* Inputs */
    [HideInInspector]
    public bool isDone;
    [HideInInspector]
    public bool enemiesDone;
    [HideInInspector]
    public int enemiesCount;

    /* Start */
    public void Start()
    {
    }

    /* Enemies */
    public void AssignClosestEnemies()
    {
        var player = GameManager.Instance.Player;
        enemiesList = Physics.OverlapSphere(transform.position, raduis, LayerMask.GetMask("Enemy")).ToList().FindAll(e => e.CompareTag("enemy"));
        // Counted before the merge, so enemiesCount covers only enemies inside the sphere.
        enemiesCount = enemiesList.Count;
        player.enemyInBattle.ForEach(enemy =>
        {
            // IndexOf returns -1 only for colliders not yet listed, which keeps duplicates out.
            if (enemiesList.IndexOf(enemy.GetComponent<Collider>()) == -1)
                enemiesList.Add(enemy.GetComponent<Collider>());
        });
    }

    public void RemoveFromWaypoint(Collider col)
    {
        enemiesList.Remove(col);
        GameManager.Instance.Player.enemyInBattle.Remove(col.gameObject);
    }

    public void AddEnemyToWaypoint(Collider col, bool count = true)
    {
        GameManager.Instance.Player.enemyInBattle.Add(col.gameObject);
        enemiesList.Add(col);
        if (count)
            enemiesCount = enemiesList.Count;
        // Rebuilds the list, which picks col up again through the player's battle list.
        AssignClosestEnemies();
    }
}
