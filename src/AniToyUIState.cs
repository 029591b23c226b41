/*
 * Scales an object to one of two stored sizes, tweened after a delay by Set or snapped at once by
 * Apply.
 */
using DG.Tweening;
using UnityEngine;

public class AniToyUIState : MonoBehaviour
{
	public enum States
	{
		First,
		Second
	}

	public States state;

	// Scale of the object in each state, indexed by States.
	public Vector3[] scales = { Vector3.zero, Vector3.one };

	public float duration = 0.3f;

	public void Set(States newState, float delay)
	{
		state = newState;
		transform.DOKill();
		transform.DOScale(scales[(int)newState], duration).SetDelay(delay);
	}

	public void Apply()
	{
		// Killing first keeps a pending Set tween from overriding the snapped scale.
		transform.DOKill();
		transform.localScale = scales[(int)state];
	}
}
