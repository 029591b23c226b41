/*
 * Slows time while the camera focuses on a dying enemy, then restores normal speed.
 */
using DG.Tweening;
using UnityEngine;

public class CameraController : SingletonMono<CameraController>
{
	public float slowMotionScale = 0.5f;
	public Transform focus;
	public Stage focusStage;

	// Slow motion while the killed enemy's ragdoll falls.
	public void EnemyDieUsingRagdollEffects(Transform enemy, float duration, Stage stage)
	{
		focus = enemy;
		focusStage = stage;
		Time.timeScale = slowMotionScale;
		// DelayedCall ignores time scale by default, so the slow motion lasts duration real
		// seconds at any scale.
		DOVirtual.DelayedCall(duration, () =>
		{
			Time.timeScale = 1f;
			focus = null;
		});
	}
}
