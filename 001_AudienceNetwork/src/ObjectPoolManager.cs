using System.Collections.Generic;
using UnityEngine;

// Pools of instances by prefab: an inactive instance is reused before a new one is made.
public static class ObjectPoolManager
{
	private static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static GameObject Spawn(GameObject prefab, Vector3 position)
	{
		if (!pools.TryGetValue(prefab, out List<GameObject> pool)) pools[prefab] = pool = new List<GameObject>();
		pool.RemoveAll(o => o == null);
		GameObject obj = pool.Find(o => !o.activeSelf);
		if (obj == null) pool.Add(obj = Object.Instantiate(prefab));
		obj.transform.position = position;
		obj.SetActive(true);
		return obj;
	}
}
