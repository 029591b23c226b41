using DG.Tweening;
using UnityEngine;

// Strengths of the camera's image effects, each tweened to a value over time.
public class CameraEffects : MonoBehaviour
{
	public float sepia;

	public float zoom;

	public float radialBlur;

	public void Sepia(float value, float time)
	{
		DOTween.To(() => sepia, x => sepia = x, value, time);
	}

	public void Zoom(float value, float time)
	{
		DOTween.To(() => zoom, x => zoom = x, value, time);
	}

	public void EffectRadialBlur(float value, float time)
	{
		DOTween.To(() => radialBlur, x => radialBlur = x, value, time);
	}
}
