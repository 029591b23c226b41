/*
 * Replaces the animated character with a physics ragdoll and launches it, and tints the
 * character's materials and hand attachments. EpicRagdoll runs EnableRagdoll first, so forces hit
 * an active, detached ragdoll.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class Ragdoll : MonoBehaviour
{
    public SkinnedMeshRenderer graphicRender;
    [Space]
    public Transform character;
    public Transform ragdoll;
    public Transform originalHip;
    public Rigidbody ragdollHip;
    public Transform[] hands;

    public void EpicRagdoll(Player player, bool epic, Vector3? additionalForce)
    {
        EnableRagdoll(player);

        // Points from this object toward the player; y is then set to 0.3–1.0, e.g. Random.value
        // 0.5 gives 0.65, and the vector is not renormalised.
        var forceVector = (player.transform.position - transform.position).normalized;
        forceVector.y = Random.value * 0.7f + 0.3f;
        ragdollHip.AddForce(forceVector * 250, ForceMode.VelocityChange);

        if (epic)
        {
            // VelocityChange ignores mass, so the extra push still applies in full, while 500-mass
            // parts carry far more momentum.
            foreach (var item in ragdoll.transform.GetComponentsInChildren<Rigidbody>())
                item.mass = 500;

            ragdollHip.AddForce(forceVector * 1000, ForceMode.VelocityChange);
        }

        if (additionalForce != null)
            ragdollHip.AddForce((Vector3)additionalForce, ForceMode.VelocityChange);
    }

    public void EnableRagdoll(Player player)
    {
        // With no parent, localPosition below is a world position.
        ragdoll.transform.parent = null;
        character.gameObject.SetActive(false);
        ragdoll.localPosition = new Vector3(-1.53f, -3.18f, 16.51f);
        ragdoll.localEulerAngles = new Vector3(0,0,0);

        ragdoll.gameObject.SetActive(true);

        // The empty "Key" object follows the AI hand's parent and is destroyed after 3 seconds.
        GameObject key = new GameObject("Key");
        key.transform.position = player.AI.actionsAndStateForAnimation.animationHole.GetKeyForTailor().position;
        key.transform.parent = player.AI.hand.parent;
        Destroy(key, 3f);

    }

    public void ColorPlayer(Color color)
    {
        // Each slot gets its own copy of the first shared material, so tinting leaves the shared
        // asset unchanged.
        graphicRender.materials = Enumerable.Range(0, graphicRender.materials.Count()).Select(i => new Material(graphicRender.sharedMaterial)).ToArray();
        foreach (var material in graphicRender.materials)
        {
            material.color = color;
        }

        foreach (var hand in hands)
        {
            // Each hand gets a child "Hand" at a fixed local offset, coloured through
            // HandsHandler.
            var item = new GameObject("Hand");
            item.transform.parent = hand;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localEulerAngles = new Vector3(1.5f, 39.5f, 76.7f);
            item.transform.localPosition = new Vector3(-0.12f, 0.07f, -0.07f);
            item.AddComponent<HandsHandler>().ChangeColor(color);
        }
    }
}
