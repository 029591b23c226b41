/*
 * Serializable named float whose getter returns the stored number unchanged.
 */
using System;

[Serializable]
public class VariableData
{
	public string name;
	public Variable variable = new Variable();

	[Serializable]
	public class Variable
	{
		public float value;

		public float GetValue()
		{
			return value;
		}
	}
}
