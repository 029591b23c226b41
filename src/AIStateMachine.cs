using System;

// AI_State holds one of AI's state constants (0 moves, AI.Stop, AI.Die).
[Serializable]
public class AIStateMachine
{
	public int AI_State;
	public float damageTaken;

	public void TakeDamage(float damage)
	{
		damageTaken += damage;
	}
}
