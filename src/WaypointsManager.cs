/*
 * Drives the level's route as a coroutine. Start gathers the waypoints under the level's object,
 * finds the finish-platform waypoint and splices in the stage's enemy waypoints. It then walks the
 * list from the level's first waypoint. Each step waits the point's look delay, raises the
 * UnityAction events and holds on enemy points until their enemies are cleared; the walk stops at
 * a Finish point or when no next waypoint exists. Other code reads the static instance and
 * subscribes to the events.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Rooftop.Data;
using Rooftop.PopupSystem;
using Rooftop.UI;
using UnityEngine;
using UnityEngine.Events;

public partial class WaypointsManager : MonoBehaviour
{
	public void Awake()
	{
		WaypointsManager.instance = this;
	}

	public void Start()
	{
		this.currentLevel = LevelSettings.instance.currentLevel;
		this.GetWaypointsParent();
		this.GetStartWaypoints();
		this.GetFirstWaypointOnFinishPlatform();
		this.GetWaypointsEnemiesStage();
		this.UpdateWaypointsStage();
		// The walk starts at the level's own first waypoint, and that waypoint's index in the
		// combined list sets where the walk continues.
		base.StartCoroutine(this.ProcessWaypoint(this.currentLevel.waypoints[0]));
	}

	public void GetWaypointsParent()
	{
		this.parentWaypoints = GameObject.Find("--Waypoints").transform.Find(this.currentLevel.gameObject.name);
	}

	public void GetStartWaypoints()
	{
		foreach (Transform child in this.parentWaypoints)
		{
			this.waypoints.Add(child.GetComponent<Waypoint>());
		}
	}

	public void GetFirstWaypointOnFinishPlatform()
	{
		foreach (Transform child in this.parentWaypoints)
		{
			Waypoint waypoint = child.GetComponent<Waypoint>();
			// Only the first flagged child is taken; if no child is flagged, the field keeps its
			// earlier value.
			if (waypoint.isFirstWaypointOnFinishPlatform)
			{
				this.firstWaypointOnFinishPlatform = waypoint;
				break;
			}
		}
	}

	public void GetNextWaypoint()
	{
		// numberWaypoint is the index of the next waypoint to take.
		if (this.waypoints.Count > this.numberWaypoint)
		{
			this.currentWaypoint = this.waypoints[this.numberWaypoint];
			this.numberWaypoint++;
			if (this.numberWaypoint == this.waypoints.Count - 1 && StageInfo.instance != null && StageInfo.instance.platformAssets.Length > 0)
			{
				this.UpdateWaypointsStage();
			}
			return;
		}
		// Past the end, the last waypoint is returned again, and ProcessWaypoint reads that as the
		// end of the route.
		this.currentWaypoint = this.waypoints[this.waypoints.Count - 1];
	}

	public IEnumerator ProcessWaypoint(Waypoint waypoint)
	{
		this.currentWaypoint = waypoint;
		// A waypoint missing from the list gives IndexOf -1, so the walk resumes at index 0.
		this.numberWaypoint = this.waypoints.IndexOf(waypoint) + 1;
		while (true)
		{
			Waypoint point = this.currentWaypoint;
			if (point.trigger && point.triggerWaypoint != null)
			{
				this.lookWaypoint = point.triggerWaypoint;
				this.LookWaypointTrigger?.Invoke(this.lookWaypoint);
			}
			// The move to the point lasts its look delay, at least one frame.
			this.onMove = true;
			float time = 0f;
			do
			{
				this.WhileOnMovementTrigger?.Invoke(point);
				yield return null;
				time += Time.deltaTime;
			}
			while (time < point.delayLook);
			this.onMove = false;
			this.OnWaypointTrigger?.Invoke(point);
			if (point == this.firstWaypointOnFinishPlatform)
			{
				this.OnWaypointFirstOnFinishPlatform?.Invoke(point);
			}
			if (point.type == Waypoint.Type.Enemy)
			{
				yield return new WaitUntil(() => point.enemiesList.Count == 0);
				point.enemiesDone = true;
			}
			point.isDone = true;
			if (point.type == Waypoint.Type.Finish)
			{
				this.OnWaypointFinish?.Invoke(point);
				yield break;
			}
			this.GetNextWaypoint();
			// With 3 waypoints, after processing index 2 numberWaypoint is 3, which is not below
			// Count, so the last waypoint comes back and the loop ends.
			if (this.currentWaypoint == point)
			{
				yield break;
			}
		}
	}

	public void UpdateWaypointsStage()
	{
		this.GetWaypointsEnemiesStage();
		if (StageInfo.instance == null)
		{
			return;
		}
		int patternIndex = 0;
		while (StageInfo.instance.waypointPatern.Count > patternIndex && StageInfo.instance.waypointPatern.Count != 0)
		{
			// Each pattern entry inserts the matching enemy waypoint right after waypointId, so id
			// 2 goes to index 3; each insert shifts the indexes of the waypoints after it.
			this.waypoints.Insert(StageInfo.instance.waypointPatern[patternIndex].waypointId + 1, this.waypointsEnemies[patternIndex]);
			patternIndex++;
		}
	}

	public static WaypointsManager instance;

	[HideInInspector]
	public Level currentLevel;

	[HideInInspector]
	public Transform parentWaypoints;

	[HideInInspector]
	public List<Waypoint> waypoints;

	[HideInInspector]
	public List<Waypoint> waypointsEnemies;

	[HideInInspector]
	public int numberWaypoint;

	[HideInInspector]
	public int numberEnemyWaypoint;

	[HideInInspector]
	public Waypoint currentWaypoint;

	[HideInInspector]
	public Waypoint lookWaypoint;

	[HideInInspector]
	public Waypoint firstWaypointOnFinishPlatform;

	public UnityAction<Waypoint> LookWaypointTrigger;

	public UnityAction<Waypoint> WhileOnMovementTrigger;

	public UnityAction<Waypoint> OnWaypointTrigger;

	public UnityAction<Waypoint> OnWaypointFinish;

	public UnityAction<Waypoint> OnWaypointFirstOnFinishPlatform;

	[HideInInspector]
	public bool onMove;
}
