using UnityEngine;

public static class MathParabola
{
	// Point at t (0..1) on an arc from start to end that rises height above the straight line at its middle.
	public static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
	{
		Vector3 point = Vector3.Lerp(start, end, t);
		point.y += 4f * height * t * (1f - t);
		return point;
	}
}
