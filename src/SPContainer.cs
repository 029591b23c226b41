/*
 * Owns the player's state machine, created together with the component.
 */
using UnityEngine;

public class SPContainer : MonoBehaviour
{
	public PlayerStateMachine StateMachine = new PlayerStateMachine();
}
