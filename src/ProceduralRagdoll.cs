/*
 * Holds the setup for a balancing ragdoll: fake and real hip joints, body parts each paired with a
 * force, and state flags. FixedUpdate calls Balance on every physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProceduralRagdoll : MonoBehaviour
{
    public SkinnedMeshRenderer render;
    public Animator animator;
    public Transform ragdoll;
    public Transform ragdollHip; //фейковый бедренный сустав
    [Space]
    public List<BodyPart> partsForBalance;
    public Rigidbody hip; //настоящий бедренный сустав
    public bool tryToStand; //инициализиировать балансировку
    [Space]
    public float breakBalanceMagnitude;
    [SerializeField] public bool balance; //активна ли балансировка
    [SerializeField] public bool destoroyed;
    [SerializeField] private float resetBalanceTime;


    void Start()
    {
    }

    private void FixedUpdate()
    {
        Balance();
    }

    /// <summary>
    /// Serializable so the list of parts and forces can be edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public class BodyPart
    {
        public Rigidbody rg;
        public float force;
    }

    private void Balance()
    {
    }
}
