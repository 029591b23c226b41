using UnityEngine;

public static class Extensions
{
	// Depth-first search of the hierarchy under parent.
	public static Transform FindChild(Transform parent, string name)
	{
		foreach (Transform child in parent)
		{
			if (child.name == name) return child;
			Transform found = FindChild(child, name);
			if (found != null) return found;
		}
		return null;
	}

	// The living enemy nearest to from: searched under from, then under each parent up to depth levels up.
	public static Enemy FindEnemyRecursive(Transform from, int depth)
	{
		Enemy nearest = null;
		for (Transform root = from; nearest == null && root != null && depth-- >= 0; root = root.parent)
			foreach (Enemy enemy in root.GetComponentsInChildren<Enemy>())
				if (!enemy.isDead && (nearest == null || Vector3.Distance(from.position, enemy.transform.position) < Vector3.Distance(from.position, nearest.transform.position))) nearest = enemy;
		return nearest;
	}

	public static void DestroySafeAuto(this GameObject obj, float delay)
	{
		if (obj != null) Object.Destroy(obj, delay);
	}
}
