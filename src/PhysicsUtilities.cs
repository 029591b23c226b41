using UnityEngine;

public static class PhysicsUtilities
{
	// The middle point of an arc from start to end: height above the midpoint, tilted by angle
	// degrees around the start-end line.
	public static Vector3 ParabolicPathMiddlePoint(Vector3 start, Vector3 end, float height, float angle)
	{
		Vector3 axis = (end - start).normalized;
		return (start + end) / 2f + Quaternion.AngleAxis(angle, axis) * Vector3.up * height;
	}
}
