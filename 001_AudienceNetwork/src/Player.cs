using System;
using System.Linq;
using UnityEngine;

public class Player : MonoBehaviour
{
	public Rigidbody rg;

	[HideInInspector]
	public bool Cutscene;

	[HideInInspector]
	public bool dead;

	[HideInInspector]
	public bool feverMode;

	[HideInInspector]
	public string nickname;

	[HideInInspector]
	public Vector3 moveDirection;

	[HideInInspector]
	public float currentSpeed;

	[HideInInspector]
	public float feverModeTime;

	public void SetSpeed(float _speed)
	{
		this.currentSpeed = _speed;
	}

	public static void AssignClosestPlayer()
	{
		// FirstOrDefault returns null when no Player exists, and the next line then dereferences
		// it.
		Player player = global::UnityEngine.Object.FindObjectsOfType<Player>().OrderBy((Player x) => Vector3.Distance(x.transform.position, Camera.main.transform.position)).FirstOrDefault<Player>();
		// The main camera must carry a CameraFollow component.
		Camera.main.GetComponent<CameraFollow>().SetTarget(player.transform);
	}

	public virtual void Movement()
	{
	}

	public virtual void SetPause(bool state)
	{
	}

	public virtual void Dead()
	{
	}
}
