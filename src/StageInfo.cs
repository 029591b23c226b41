using System;
using System.Collections.Generic;
using UnityEngine;

// The loaded stage: its platforms and after which route waypoints its enemy stops come.
public class StageInfo : MonoBehaviour
{
	[Serializable]
	public class WaypointPatern
	{
		public int waypointId;
	}

	public static StageInfo instance;
	public GameObject[] platformAssets = new GameObject[0];
	public List<WaypointPatern> waypointPatern = new List<WaypointPatern>();

	private void Awake()
	{
		instance = this;
	}
}
