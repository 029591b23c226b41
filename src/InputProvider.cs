/*
 * Records every key received, in order, in the inputs list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InputProvider
{
	public List<KeyType> inputs = new List<KeyType>();

	public void OnInput(KeyType key)
	{
		this.inputs.Add(key);
	}
}
