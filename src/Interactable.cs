/*
 * Breakable scenery: a box, glass pane or glass floor that swaps its intact model for a set of
 * pieces when hit. It plays a positioned break sound and spawns a pooled explosion effect. Glass
 * absorbs tank shells through glassHP before breaking, while buster hits break it at once and
 * silently. While the object is active, it zeroes the pieces' velocities every frame.
 */
using System.Collections.Generic;
using DG.Tweening;
using Common.Effects;
using Prinodex.Buster;
using UnityEngine;

public class Interactable : MonoBehaviour, IDamageable

{
    public GameObject box;
    public string audioClipKey;
    public bool isRandomClip;
    
    public BoxCollider boxCollider;
    public GameObject destroyedBox;
    public List<Rigidbody> destroyedBoxPart;

    public bool isUseAnimation;
    public bool isGlass;
    public int glassHP;
    public List<MeshRenderer> animationItems;
    
    public bool isGlassFloor;
    public Rigidbody supportRg;
    
    public Color endAnimationColor;
    [HideInInspector] public Color startAnimationColor;
    
    public void Awake()
    {
        // Renderer.material gives each renderer its own material instance, so the color and
        // emission set here affect only these items.
        if(isGlass) foreach (var item in animationItems)
        {
            item.material.color = endAnimationColor;
            item.material.EnableKeyword("_EMISSION");
            item.material.SetColor("_EmissionColor", endAnimationColor);
        }
    }

    public void Start()
    {
        // Falls back to a collider on this object, adding one if none exists, so BreakObject
        // always has a collider to disable.
        if (boxCollider == null)
        {
            boxCollider = GetComponent<BoxCollider>();
            if (boxCollider == null) boxCollider = gameObject.AddComponent<BoxCollider>();
        }
    }
    
    public void Update()
    {
        CheckDestroy();
    }

    public void CheckDestroy()
    {
        // Runs from Update, so the pieces are stopped again every frame.
        if (destroyedBoxPart.Count != 0)
        {
            for (int i = 0; i < destroyedBoxPart.Count; i++)
            {
                if (destroyedBoxPart[i].velocity != Vector3.zero) destroyedBoxPart[i].velocity = Vector3.zero;
                if (destroyedBoxPart[i].angularVelocity != Vector3.zero)
                    destroyedBoxPart[i].angularVelocity = Vector3.zero;
            }
        }
    }

    public void BreakObject(bool playSound = true)
    {
        // With no intact model, nothing breaks, plays or spawns.
        if (box == null)
        {
            return;
        }

        var cameraAudio = BaseTankWatcher.player.GetComponent<CameraAudio>();
        var position = transform.position;
        
        boxCollider.enabled = false;
        box.SetActive(false);
        
        destroyedBox.SetActive(true);
        // Only the first piece is released from kinematic here.
        destroyedBoxPart[0].isKinematic = false;
        
        if(isGlass || isGlassFloor)supportRg.isKinematic = false;

        if (playSound)
        {
            AudioSource audio = cameraAudio.PlaySound(audioClipKey, isRandomClip);

            if (audio != null)
            {
                audio.transform.position = position;
                // Makes it a fully 3D sound at the object's position, audible from 1 to 20 units
                // with a custom rolloff curve.
                audio.spatialBlend = 1;
                audio.minDistance = 1;
                audio.rolloffMode = AudioRolloffMode.Custom;
                audio.maxDistance = 20;
            }
        }

        PieceExplosionEffect effect = ObjectPoolManager.Spawn(cameraAudio.explosion1EffectPrefab, position).GetComponent<PieceExplosionEffect>();
    }
    
    public void StopAllColorAnimation()
    {
        foreach (var item in animationItems)
        {
            StopColorAnimation(item);
        }
    }

    public void StopColorAnimation(MeshRenderer mesh)
    {
        if (mesh != null)
        {
            mesh.material.DOColor(startAnimationColor, "_EmissionColor", 1f);
        }
    }

    public void BreakSupportBalk()
    {
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    public void TakeHit(Transform targetHit, Shell shell)
    {
        // HP drops only while positive, and any hit that leaves it at or below zero breaks the
        // object: glassHP 30 with damage 20 leaves 10 after one hit and breaks on the second;
        // glassHP 0 breaks on the first hit.
        if (glassHP > 0)
        {
            glassHP -= shell.aid.damageTank;
        }

        if (glassHP <= 0)
        {
            BreakObject();
        }
    }

    public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
    {
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        // The collider is disabled above even when box is null, where BreakObject returns at once.
        BreakObject(false);
    }
}
