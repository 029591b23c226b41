/*
 * Unity component that holds inspector-set references to a ragdoll's head, spine, hips, arm and
 * leg transforms, along with angle ranges grouped into serializable nested classes for legs, hands
 * and a T-pose. Public methods can be called by other scripts, and the hidden public fields can be
 * set by them too, while Unity saves everything with the component.
 */
using System;
using UnityEngine;

public class RagdollMovement : MonoBehaviour
{
	public bool MovementState
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public void Awake()
	{
	}

	public void FixedUpdate()
	{
	}

	public void SaveCurrentRotation()
	{
	}

	public void GetStartRotation()
	{
	}

	public float GetAnimationSpeed()
	{
		return 0f;
	}

	public void MovementLegs()
	{
	}

	public void MovementHands()
	{
	}

	public void MovementSpine()
	{
	}

	public void Attack()
	{
	}

	public void ResetAttackHand()
	{
	}

	public void SetTPose(float speed)
	{
	}

	public void ResetPose()
	{
	}

	public void ShakeParts(float speed, float force)
	{
	}

	public void TweensKill()
	{
	}

	/// <summary>
	/// Space only adds a visual gap above the field in the inspector, grouping the bone references
	/// below it.
	/// </summary>
	[Space]
	public RagdollMovement.ActiveHand activeHand;

	[Space]
	public Transform head;

	public Transform middleSpine;

	public Transform hips;

	[Space]
	public Transform activeArm;

	public Transform activeForeArm;

	public Transform secondArm;

	public Transform secondForeArm;

	[Space]
	public Transform leftUpLeg;

	public Transform leftLeg;

	public Transform rightUpLeg;

	public Transform rightLeg;

	public float minAngleSpine;

	public float maxAngleSpine;

	private Vector3 spineRotate;

	private bool isMovement;

	private bool isTPose;

	[Space]
	public RagdollMovement.LegParts legParts;

	public RagdollMovement.HandParts handParts;

	public RagdollMovement.TPoseSettings TposeSettings;

	private float speedLeg;

	private float speedHand;

	private float speedAttack;

	private float speedSpine;

	/// <summary>
	/// HideInInspector removes these public fields from the inspector, but Unity still serializes
	/// them and other scripts can read or write them.
	/// </summary>
	[HideInInspector]
	public float simulationSpeed;

	[HideInInspector]
	public bool rightStep;

	[HideInInspector]
	public bool isAttack;

	private Vector3 upRStart;

	private Vector3 upLStart;

	private Vector3 lowerRStart;

	private Vector3 lowerLStart;

	private Vector3 hBatStart;

	private Vector3 hEmptyStart;

	private Vector3 hEmpty2Start;

	private Vector3 hAttackStart;

	/// <summary>
	/// Right and Left take the implicit values 0 and 1, the integer Unity stores when activeHand is
	/// serialized.
	/// </summary>
	public enum ActiveHand
	{
		Right,
		Left
	}

	/// <summary>
	/// Serializable lets Unity draw this nested class as a foldout under the component and save its
	/// fields with it.
	/// </summary>
	[Serializable]
	public class HandParts
	{
		public float minBatAngle;

		public float maxBatAngle;

		public float minEmptyAngle;

		public float maxEmptyAngle;

		public float minAttackAngle;

		public float maxAttackAngle;

		public bool isBack;

		/// <summary>
		/// Hidden vectors are still serialized with the rest of the instance.
		/// </summary>
		[HideInInspector]
		public Vector3 batHandRotate;

		[HideInInspector]
		public Vector3 emptyHandRotate;

		[HideInInspector]
		public Vector3 emptyHandRotate2;

		[HideInInspector]
		public Vector3 attackHandRotate;

		[HideInInspector]
		public Vector3 attackHandStartRotation;
	}

	[Serializable]
	public class LegParts
	{
		public float minUpAngle;

		public float maxUpAngle;

		public float minLowerAngle;

		public float maxLowerAngle;

		public bool isInvertAxis;

		[HideInInspector]
		public Vector3 upRightRotate;

		[HideInInspector]
		public Vector3 lowerRightRotate;

		[HideInInspector]
		public Vector3 upLeftRotate;

		[HideInInspector]
		public Vector3 lowerLeftRotate;
	}

	[Serializable]
	public class TPoseSettings
	{
		public float legLocalEulerZ;

		public float headLocalEulerZ;

		[Space]
		public Vector3 rightHandLocalEuler;

		public Vector3 leftHandLocalEuler;
	}
}
