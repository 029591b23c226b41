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

	// The living enemy nearest to root among its children, searched depth levels down.
	public static Enemy FindEnemyRecursive(Transform root, int depth)
	{
		Enemy nearest = null;
		foreach (Transform child in root)
		{
			Enemy enemy = child.GetComponent<Enemy>();
			if (enemy == null && depth > 0) enemy = FindEnemyRecursive(child, depth - 1);
			if (enemy != null && !enemy.isDead && (nearest == null || Vector3.Distance(root.position, enemy.transform.position) < Vector3.Distance(root.position, nearest.transform.position))) nearest = enemy;
		}
		return nearest;
	}

	public static void DestroySafeAuto(this GameObject obj, float delay)
	{
		if (obj != null) Object.Destroy(obj, delay);
	}
}
