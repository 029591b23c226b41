using UnityEngine;

public static class TransformUtil
{
	// The ancestor levels up; when the hierarchy is shorter, null (exact) or the root.
	public static Transform TakeParent(Transform t, int levels, bool exact = true)
	{
		for (int i = 0; i < levels; i++)
		{
			if (t.parent == null) return exact ? null : t;
			t = t.parent;
		}
		return t;
	}
}
