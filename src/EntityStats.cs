using System;
using System.Collections.Generic;

// Named stats of a character (type, health, damage, coinAmount...).
[Serializable]
public class EntityStats : List<VariableData>
{
	public float damage => Find(v => v.name == "damage")?.variable.GetValue() ?? 0f;
}
