/*
 * Static hub for a tank match, holding the player tank, rescue helicopter routes and busters.
 * Busters are looked up by type in the inspector list. Starting one adds its types to
 * activeBusters and, in AUTO_SPAWN mode, instantiates its prefab.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

public class TanksMPGameManager : MonoBehaviour
{
	public enum eBusterActivateMode
	{
		AUTO_SPAWN
	}

	[Serializable]
	public class Buster
	{
		public BusterTypes type;
		public GameObject prefab;
	}

	[Serializable]
	public class RescuePoint
	{
		public List<Transform> waypoints = new List<Transform>();
	}

	// Where the rescue helicopter flies: the rescue points hostages ran to.
	[Serializable]
	public class HelicopterSpawnController
	{
		public List<int> pointIndexes = new List<int>();
		public List<RescuePoint> points = new List<RescuePoint>();
	}

	public static TanksMPGameManager instance;
	public bool isWaveInit;
	public BaseTankController m_playerTank;
	public HelicopterSpawnController helicopterSpawnController = new HelicopterSpawnController();
	public List<Buster> busters = new List<Buster>();
	public List<BusterTypes> activeBusters = new List<BusterTypes>();

	private void Awake()
	{
		instance = this;
	}

	public Buster GetBusterByType(BusterTypes type)
	{
		// Returns the first entry with that type, or null when none matches.
		return busters.Find(b => b.type == type);
	}

	// The given types become active; AUTO_SPAWN also puts the buster into the scene.
	public void StartBuster(Buster buster, eBusterActivateMode mode, params BusterTypes[] types)
	{
		// Types are appended unchecked, so starting the same type twice lists it twice; nothing
		// here removes them.
		activeBusters.AddRange(types);
		// The prefab spawns at its own stored position. A null buster throws here in this mode.
		if (mode == eBusterActivateMode.AUTO_SPAWN) Instantiate(buster.prefab);
	}
}
