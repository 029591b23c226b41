/*
 * Plays the lose animation by firing the animator's Lose trigger.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	public Animator animator;

	public void DoLose()
	{
		this.animator.SetTrigger("Lose");
	}
}
