/*
 * Picks a stage from a pack and instantiates it at y -2, turning on only the background whose
 * index equals the pack's location type. The stage index comes from outType: either random or the
 * saved progress clamped to the pack. Pack 0 then loads the fixed meta stage, a passed stage list
 * loads the last asset Resources.LoadAll finds for the path minus its final character, and
 * anything else loads the stage at the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static HyperCasual.Core.Settings;
using UnityEngine;

public class StageManager : MonoBehaviour
{
	public StageManager.OutType outType;

	public StageManager.StagesPackData[] stagesPacks;

	public GameObject[] backgrounds;

	public Stage currentStage;

	public StageManager.StageData currentStageData;

	public int currentPackID;

	public StageManager.StageData[] currentStagesPaths;

	public static StageManager Instance;

	public StagesData Data;

	public static int savedLastLevelPassed;

	private static int temporalLastLevelPassed;

	public int allStagesCount
	{
		get
		{
			// Pack 0 is left out and one is subtracted: packs of 1, 3 and 4 stages give 3 + 4 - 1
			// = 6.
			return this.stagesPacks.Skip(1).Sum((StageManager.StagesPackData x) => x.stageData.Length) - 1;
		}
	}

	public int stageNumberInList
	{
		get
		{
			if (this.outType != StageManager.OutType.Repeat)
			{
				Debug.LogWarning("It's FUCK-UP2 !!!");
			}
			int stageNumber = 0;
			for (int i = 0; i < this.stagesPacks.Length; i++)
			{
				// Tutorial packs are sorted first (true comes before false in descending order),
				// so currentPackID indexes that order, not stagesPacks itself.
				int packSize = this.stagesPacks.OrderByDescending((StageManager.StagesPackData x) => x.locationType == LocationType.tutorial).ToArray<StageManager.StagesPackData>()[this.currentPackID].stageData.Length;
				if (this.currentPackID == 0)
				{
					// In pack 0 the clamped progress plus one is added, then the remainder below,
					// so that pack adds packSize per loop pass.
					stageNumber += Mathf.Clamp(StageManager.savedLastLevelPassed, 0, packSize) + 1;
				}
				// With progress 2 and a pack of 5, outside pack 0, each pass adds 5 - 1 - 2 = 2.
				stageNumber += packSize - 1 - Mathf.Clamp(StageManager.savedLastLevelPassed, 0, packSize);
			}
			return stageNumber;
		}
	}

	private void Awake()
	{
		StageManager.Instance = this;
	}

	public void Initialize(int number, int packID, int maxLevel, int[] availableStagesID = null)
	{
		this.InstantiateStage(number, packID, maxLevel, availableStagesID);
	}

	public void InstantiateStage(int number, int packID, int maxLevel, int[] availableStages = null)
	{
		if (this.stagesPacks[packID].stageData.Length <= 1 && packID != 0)
		{
			Debug.Log("### There is no stage. Armaged.");
		}
		if (availableStages == null || availableStages.Length == 0)
		{
			StageManager.temporalLastLevelPassed = 0;
		}
		this.currentPackID = packID;
		for (int i = 0; i < this.backgrounds.Length; i++)
		{
			// Turning the matching background off and on again makes Unity run its OnDisable and
			// OnEnable even if it was already active.
			if (i == (int)this.stagesPacks[packID].locationType)
			{
				this.backgrounds[i].SetActive(true);
				this.backgrounds[i].SetActive(false);
				this.backgrounds[i].SetActive(true);
			}
			else
			{
				this.backgrounds[i].SetActive(false);
			}
		}
		this.currentStagesPaths = this.stagesPacks[packID].stageData;
		// The path is stored before the branches, so it is set for pack 0 too, though that branch
		// does not load it.
		this.currentStageData.path = this.currentStagesPaths[this.GetStageOutNumber(this.stagesPacks[packID].stageData.Length)].path;
		if (availableStages != null && availableStages.Length != 0)
		{
			// Only whether a stage list was passed matters here; its IDs are not read.
			Stage[] stages = Resources.LoadAll<Stage>(this.currentStageData.path.Remove(this.currentStageData.path.Length - 1));
			(this.currentStage = global::UnityEngine.Object.Instantiate<Stage>(stages[stages.Length - 1])).transform.position = new Vector3(0f, -2f, 0f);
			return;
		}
		if (packID == 0)
		{
			(this.currentStage = global::UnityEngine.Object.Instantiate<Stage>(Resources.Load<GameObject>("Stages/Meta/MainMeta").GetComponent<Stage>())).transform.position = new Vector3(0f, -2f, 0f);
			return;
		}
		(this.currentStage = global::UnityEngine.Object.Instantiate<Stage>(Resources.Load<Stage>(this.currentStageData.path))).transform.position = new Vector3(0f, -2f, 0f);
	}

	private int GetStageOutNumber(int stagesCount)
	{
		switch (this.outType)
		{
		case StageManager.OutType.Mix:
		{
			List<int> list = new List<int>();
			for (int i = 0; i < stagesCount; i++)
			{
				list.Add(i);
			}
			// Returns a uniformly random index from 0 to stagesCount - 1.
			int stage = list[UnityEngine.Random.Range(0, list.Count)];
			list.Remove(stage);
			return stage;
		}
		case StageManager.OutType.Repeat:
			// Saved progress 7 with 5 stages picks index 4.
			return Mathf.Clamp(StageManager.savedLastLevelPassed, 0, stagesCount - 1);
		default:
			return 0;
		}
	}

	private StageManager.StageData[] GetAvailableStages(StageManager.StagesPackData stagesPack, int[] availableIDs)
	{
		List<StageManager.StageData> list = new List<StageManager.StageData>();
		for (int i = 0; i < availableIDs.Length; i++)
		{
			// Copies stage entries in the order of the IDs; an ID outside the pack throws.
			list.Add(stagesPack.stageData[availableIDs[i]]);
		}
		return list.ToArray();
	}

	public enum OutType
	{
		Mix,
		Repeat
	}

	[global::System.Serializable]
	public class StagesPackData
	{
		public LocationType locationType;

		public GameObject background;

		public StageManager.StageData[] stageData;
	}

	[global::System.Serializable]
	public class StageData
	{
		public int stageNumber;

		public string path;
	}
}
