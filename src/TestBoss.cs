/*
 * Static access to a boss's health level and to an alert that ShowAlert switches on; nothing here
 * hides it again.
 */
using System;
using UnityEngine;

public class TestBoss : MonoBehaviour
{
	[Serializable]
	public class GolemHelicopter
	{
		public int levelHealth;
	}

	public static TestBoss Instance;
	public GolemHelicopter golemHelicopter = new GolemHelicopter();
	public GameObject alert;

	private void Awake()
	{
		Instance = this;
	}

	public void ShowAlert()
	{
		alert.SetActive(true);
	}
}
