/*
 * Keeps groups of placed points, each with a prefab, color and load distance, and runs in edit
 * mode as well as play mode because of ExecuteAlways. Update keeps the first group's load distance
 * in step with its point count. Respawn empties every group's points, and DynamicSpawn also tears
 * down tile children under each prefab before emptying them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteAlways]
public class DynamicObjectsEditor : MonoBehaviour
{
	public DynamicObjectsEditor.SelectMode selectMode;

	public int numberZone;

	public int EditGroup;

	public List<DynamicObjectsEditor.DynamicObjectGroup> groups;

	private void Update()
	{
		if (this.groups.Count == 0)
		{
			return;
		}
		// Only group 0 is adjusted: with no points its distance becomes 1e9, in effect unlimited,
		// otherwise 75, while other groups keep their set values.
		if (this.groups[0].dynamicPoints.Count == 0)
		{
			this.groups[0].dynamicLoadDistance = 1E+09f;
		}
		else
		{
			this.groups[0].dynamicLoadDistance = 75f;
		}
	}

	public void Respawn()
	{
		foreach (DynamicObjectsEditor.DynamicObjectGroup item in this.groups)
		{
			item.dynamicPoints.Clear();
		}
	}

	public void DynamicSpawn()
	{
		// The root needs at least two children or GetChild throws.
		base.transform.root.GetChild(1).gameObject.SetActive(false);
		foreach (DynamicObjectsEditor.DynamicObjectGroup dynamicObjectGroup in this.groups)
		{
			int childCount = dynamicObjectGroup.prefab.transform.GetChild(0).childCount;
			for (int i = 0; i < childCount; i++)
			{
				ITileController tile = dynamicObjectGroup.prefab.transform.GetChild(0).GetChild(i).GetComponent<ITileController>();
				if (tile != null)
				{
					// Finding a tile also edits the prefab's own MiscObjectController, which must
					// be present on the prefab.
					dynamicObjectGroup.prefab.GetComponent<MiscObjectController>().needTileParent = true;
					dynamicObjectGroup.prefab.GetComponent<MiscObjectController>().tileParent = null;
					tile.EditorDestroyTile();
				}
			}
			if (dynamicObjectGroup.dynamicPoints.Count > 0)
			{
				dynamicObjectGroup.dynamicPoints.Clear();
			}
		}
	}

	[global::System.Serializable]
	public class DynamicObjectGroup
	{
		public List<DynamicObjectsEditor.DynamicPoint> dynamicPoints;

		public GameObject prefab;

		public Color pointColor;

		public float dynamicLoadDistance;
	}

	[global::System.Serializable]
	public class DynamicPoint
	{
		public Vector3 point;

		public Vector3 rot;

		public bool isChekPoint;

		public int typeChekPoint;

		public bool done;
	}

	public enum SelectMode
	{
		None,
		SpawnEnemy,
		SetCheckPoint
	}
}
