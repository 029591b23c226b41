/*
 * Tracks the player's state object, starting in NormalState. Each change request builds a fresh
 * instance of the requested type.
 */
using System;

[Serializable]
public class PlayerStateMachine
{
	public PlayerState currentState = new NormalState();

	// ODMineState is the super-power (overdrive) state.
	public bool IsInSuperPowerMode
	{
		get
		{
			return this.currentState is ODMineState;
		}
	}

	public void RequestStateChange<T>() where T : PlayerState, new()
	{
		this.currentState = new T();
	}
}
