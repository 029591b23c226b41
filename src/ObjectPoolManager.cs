using System.Collections.Generic;
using UnityEngine;

// One ObjectPool per prefab: an inactive instance is reused before a new one is made.
public static class ObjectPoolManager
{
	private static Dictionary<GameObject, ObjectPool> pools = new Dictionary<GameObject, ObjectPool>();

	public static GameObject Spawn(GameObject prefab, Vector3 position)
	{
		if (!pools.TryGetValue(prefab, out ObjectPool pool)) pools[prefab] = pool = new ObjectPool { prefabs = { prefab } };
		return pool.Spawn(position, prefab.transform.rotation, null, prefab.transform.localScale, null, false, true, 0);
	}
}
