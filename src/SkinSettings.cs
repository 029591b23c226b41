using UnityEngine;

// A skin asset; the skin packs under Resources "skins/<category>/" are these.
public class SkinSettings : ScriptableObject, BRARENEX.Core.ISkin
{
	public int skinID;

	public string GetCommulativeHash()
	{
		return name + skinID;
	}
}
