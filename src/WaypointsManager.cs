using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Rooftop.Data;
using Rooftop.PopupSystem;
using Rooftop.UI;
using UnityEngine;
using UnityEngine.Events;

// Token: 0x02000034 RID: 52
public partial class WaypointsManager : MonoBehaviour
{
	// Token: 0x060001F8 RID: 504 RVA: 0x000685DC File Offset: 0x000667DC
	public void Awake()
	{
		// The last WaypointsManager to wake becomes the shared instance, so only one should exist
		// per scene.
		WaypointsManager.instance = this;
	}

	// Token: 0x060001F9 RID: 505 RVA: 0x000685F0 File Offset: 0x000667F0
	public void Start()
	{
		// Start runs after every Awake, so LevelSettings.instance is already set here. This order
		// matters: the parent must be found before waypoints are collected, and the base route
		// must exist before enemy stops are inserted by index.
		this.currentLevel = LevelSettings.instance.currentLevel;
		this.GetWaypointsParent();
		this.GetStartWaypoints();
		this.GetFirstWaypointOnFinishPlatform();
		this.GetWaypointsEnemiesStage();
		this.UpdateWaypointsStage();
		// Begins at waypoints[0], so an empty route throws here.
		base.StartCoroutine(this.ProcessWaypoint(this.currentLevel.waypoints[0]));
	}

	// Token: 0x060001FA RID: 506 RVA: 0x00068660 File Offset: 0x00066860
	public void GetWaypointsParent()
	{
		// Waypoints for a level sit under a child of "--Waypoints" that has the level object's
		// exact name; a rename makes Find return null.
		this.parentWaypoints = GameObject.Find("--Waypoints").transform.Find(this.currentLevel.gameObject.name);
	}

	// Token: 0x060001FB RID: 507 RVA: 0x000686A0 File Offset: 0x000668A0
	public void GetStartWaypoints()
	{
		// Children are added in hierarchy order, which becomes the route order; a child without a
		// Waypoint adds a null entry.
		foreach (Transform transform in this.parentWaypoints)
		{
			this.waypoints.Add(transform.GetComponent<Waypoint>());
		}
	}

	// Token: 0x060001FC RID: 508 RVA: 0x00068724 File Offset: 0x00066924
	public void GetFirstWaypointOnFinishPlatform()
	{
		foreach (Transform transform in this.parentWaypoints)
		{
			Waypoint component = transform.GetComponent<Waypoint>();
			// Only the first marked child is kept; later marked children are ignored.
			if (component.isFirstWaypointOnFinishPlatform)
			{
				this.firstWaypointOnFinishPlatform = component;
				break;
			}
		}
	}

	// Token: 0x060001FE RID: 510 RVA: 0x000687D0 File Offset: 0x000669D0
	public void GetNextWaypoint()
	{
		// numberWaypoint is the index of the next waypoint to hand out and is advanced after each
		// read.
		if (this.waypoints.Count > this.numberWaypoint)
		{
			this.currentWaypoint = this.waypoints[this.numberWaypoint];
			this.numberWaypoint++;
			// When one waypoint is left, the next stage's enemy stops are spliced in ahead of it,
			// provided the stage has platform assets.
			if (this.numberWaypoint == this.waypoints.Count - 1 && StageInfo.instance != null && StageInfo.instance.platformAssets.Length > 0)
			{
				this.UpdateWaypointsStage();
			}
			return;
		}
		// Past the end, the last waypoint is returned again instead of throwing.
		int index = this.waypoints.Count - 1;
		this.currentWaypoint = this.waypoints[index];
	}

	// Token: 0x060001FF RID: 511 RVA: 0x00068860 File Offset: 0x00066A60
	public IEnumerator ProcessWaypoint(Waypoint waypoint)
	{
		this.currentWaypoint = waypoint;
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
			if (this.currentWaypoint == point)
			{
				yield break;
			}
		}
	}

	// Token: 0x06000200 RID: 512 RVA: 0x0006886C File Offset: 0x00066A6C
	public void UpdateWaypointsStage()
	{
		this.GetWaypointsEnemiesStage();
		// Without StageInfo the enemy list is still refreshed, but nothing is inserted.
		if (StageInfo.instance == null)
		{
			return;
		}
		int num = 0;
		while (StageInfo.instance.waypointPatern.Count > num && StageInfo.instance.waypointPatern.Count != 0)
		{
			// Each stop goes just after the pattern's waypointId. Entries are inserted in order,
			// so earlier inserts shift later indices; waypointsEnemies must have at least as many
			// items as the pattern.
			this.waypoints.Insert(StageInfo.instance.waypointPatern[num].waypointId + 1, this.waypointsEnemies[num]);
			num++;
		}
	}

	// Token: 0x04000218 RID: 536
	public static WaypointsManager instance;

	// Token: 0x04000219 RID: 537
	[HideInInspector]
	public Level currentLevel;

	// Token: 0x0400021A RID: 538
	[HideInInspector]
	public Transform parentWaypoints;

	// Token: 0x0400021B RID: 539
	[HideInInspector]
	public List<Waypoint> waypoints;

	// Token: 0x0400021C RID: 540
	[HideInInspector]
	public List<Waypoint> waypointsEnemies;

	// Token: 0x0400021D RID: 541
	[HideInInspector]
	public int numberWaypoint;

	// Token: 0x0400021E RID: 542
	[HideInInspector]
	public int numberEnemyWaypoint;

	// Token: 0x0400021F RID: 543
	[HideInInspector]
	public Waypoint currentWaypoint;

	// Token: 0x04000220 RID: 544
	[HideInInspector]
	public Waypoint lookWaypoint;

	// Token: 0x04000221 RID: 545
	[HideInInspector]
	public Waypoint firstWaypointOnFinishPlatform;

	// Token: 0x04000222 RID: 546
	public UnityAction<Waypoint> LookWaypointTrigger;

	// Token: 0x04000223 RID: 547
	public UnityAction<Waypoint> WhileOnMovementTrigger;

	// Token: 0x04000224 RID: 548
	public UnityAction<Waypoint> OnWaypointTrigger;

	// Token: 0x04000225 RID: 549
	public UnityAction<Waypoint> OnWaypointFinish;

	// Token: 0x04000226 RID: 550
	public UnityAction<Waypoint> OnWaypointFirstOnFinishPlatform;

	// Token: 0x04000227 RID: 551
	[HideInInspector]
	public bool onMove;
}
