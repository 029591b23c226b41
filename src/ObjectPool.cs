/*
 * A serializable pool that reuses an inactive clone of the chosen prefab, matched by name, and
 * instantiates only when none is free. Instances are never removed from items here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Reuses inactive instances of its prefabs.
[Serializable]
public class ObjectPool
{
	public List<GameObject> prefabs = new List<GameObject>();
	public List<GameObject> items = new List<GameObject>();
	private Transform spawnPoint;

	public void SetSpawnPoint(Transform point)
	{
		spawnPoint = point;
	}

	public GameObject Spawn(Vector3 position, Quaternion rotation, Transform parent, Vector3 scale, Action<GameObject> onSpawn, bool atSpawnPoint, bool activate, int prefabIndex)
	{
		GameObject prefab = prefabs[prefabIndex];
		// Matching is by name, which is why new copies are renamed to the prefab name. Destroyed
		// entries are skipped.
		GameObject obj = items.Find(o => o != null && !o.activeSelf && o.name == prefab.name);
		if (obj == null)
		{
			obj = UnityEngine.Object.Instantiate(prefab);
			obj.name = prefab.name;
			items.Add(obj);
		}
		obj.transform.SetParent(parent);
		// If no spawn point was set, atSpawnPoint falls back to position.
		obj.transform.SetPositionAndRotation(atSpawnPoint && spawnPoint != null ? spawnPoint.position : position, rotation);
		obj.transform.localScale = scale;
		obj.SetActive(activate);
		onSpawn?.Invoke(obj);
		return obj;
	}
}
