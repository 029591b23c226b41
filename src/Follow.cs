/*
 * Moves and turns its object each LateUpdate toward a target picked by two independent modes.
 * Position is smoothed with Vector3.SmoothDamp and each Euler angle with Mathf.SmoothDampAngle.
 * The damping velocities live in fields, so they carry over between frames and between ForceUpdate
 * calls. Shake adds an offset on top of the smoothed position, and a DOTween tween eases that
 * offset back to zero.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using DG.Tweening;

public class Follow : MonoBehaviour
{
    public enum PositionMode
    {
        worldMode,
        localMode,
        manualMode,
        None
    }

    public enum RotationMode
    {
        inheritMode,
        manualMode,
        lookAtMode,
        None
    }

    public PositionMode positionMode = PositionMode.None;
    public RotationMode rotationMode = RotationMode.None;

    public Vector3 positionOffset;

    public Vector3 eulerOffset;

    public Vector3 targetPosition;
    public Vector3 targetEulerRotation;

    public float positionSmoothDamp;
    public float rotationSmoothDamp;
    public float rotationSmoothDampMaxSpeed;

    
    public Transform target;

    private Vector3 vel;
    private Vector3 shakeVector;

    private float refEulerX, refEulerY, refEulerZ;

    void Awake()
    {
    }
    
    /// <summary>
    /// LateUpdate runs after every Update, so a target moved in Update is read at its position for
    /// this frame.
    /// </summary>
    private void LateUpdate()
    {
        FollowPosition();
        FollowRotation();
    }

    public void ForceUpdate()
    {
        FollowPosition();
        FollowRotation();
    }

    public void FollowPosition()
    {
        Vector3 newPosition = Vector3.zero, preShakePosition;

        switch (positionMode)
        {
            case PositionMode.manualMode:
                newPosition = targetPosition;
                break;
            case PositionMode.worldMode:
                // worldMode and localMode read target, so it must be set; localMode also turns and
                // scales the offset by the target's transform.
                newPosition = target.transform.position + positionOffset;
                break;
            case PositionMode.localMode:
                newPosition = target.transform.TransformPoint(positionOffset);
                break;
            case PositionMode.None:
                return;
        }

        preShakePosition = Vector3.SmoothDamp(transform.position, newPosition, ref vel,
            positionSmoothDamp);

        // The shake offset is added after smoothing, so the next frame's SmoothDamp starts from
        // the shaken position.
        transform.position = preShakePosition + shakeVector;
    }

    public void FollowRotation()
    {
        Vector3 oldRotation = transform.eulerAngles;
        Vector3 newRotation = Vector3.zero;

        switch (rotationMode)
        {
            case RotationMode.manualMode:
                newRotation = targetEulerRotation + eulerOffset;
                break;
            case RotationMode.inheritMode:
                newRotation = target.transform.eulerAngles + eulerOffset;
                break;
            case RotationMode.lookAtMode:
                // LookAt turns the transform at once, but oldRotation holds the angles from before
                // it, so the damping still runs from the previous frame's rotation.
                transform.LookAt(target);
                transform.eulerAngles += eulerOffset;
                newRotation = transform.eulerAngles;
                break;

            case RotationMode.None:
                return;
        }

        float xRotation = Mathf.SmoothDampAngle(oldRotation.x, newRotation.x, ref refEulerX, rotationSmoothDamp, rotationSmoothDampMaxSpeed);
        float yRotation = Mathf.SmoothDampAngle(oldRotation.y, newRotation.y, ref refEulerY, rotationSmoothDamp, rotationSmoothDampMaxSpeed);
        float zRotation = Mathf.SmoothDampAngle(oldRotation.z, newRotation.z, ref refEulerZ, rotationSmoothDamp, rotationSmoothDampMaxSpeed);

        transform.eulerAngles = new Vector3(xRotation, yRotation, zRotation);
    }

    public void ChangeOffset(float offsetZ)
    {
        positionOffset.z = offsetZ;
    }

    public void Shake(float strength, float time, int vibro = 10, float delay = 0)
    {
        // The offset starts at strength on every axis and tweens to zero over time seconds, after
        // delay.
        shakeVector = new Vector3(strength, strength, strength);

        DOTween.To(() => shakeVector, x => shakeVector = x, Vector3.zero, time).SetDelay(delay);
    }
}
