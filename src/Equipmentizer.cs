/*
 * Copies every SkinnedMeshRenderer under this object onto a target rig, rebinding each source bone
 * to the target bone with the same name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Equipmentizer : MonoBehaviour
{
    public void Equip(SkinnedMeshRenderer TargetMeshRenderer)
    {
        SkinnedMeshRenderer[] allRenderers = transform.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer sourceMeshRenderer in allRenderers)
        {
            Transform[] boneTransforms = new Transform[sourceMeshRenderer.bones.Length];

            for (int i = 0; i < sourceMeshRenderer.bones.Length; i++)
            {
                // First throws InvalidOperationException when the target has no bone of that name,
                // so both rigs need matching bone names.
                boneTransforms[i] = TargetMeshRenderer.bones.First(bone => bone.name == sourceMeshRenderer.bones[i].name);
            }

            if (sourceMeshRenderer.GetType() == typeof(SkinnedMeshRenderer))
            {
                // Each source renderer gets an object of its own under the target, as an object holds one renderer.
                SkinnedMeshRenderer newMeshRenderer = new GameObject(sourceMeshRenderer.name).AddComponent<SkinnedMeshRenderer>();
                newMeshRenderer.transform.SetParent(TargetMeshRenderer.transform, false);

                // Only the shared mesh and the rebound bones carry over to the new renderer.
                newMeshRenderer.sharedMesh = sourceMeshRenderer.GetComponent<SkinnedMeshRenderer>().sharedMesh;
                newMeshRenderer.bones = boneTransforms;
            }
        }
    }
}
