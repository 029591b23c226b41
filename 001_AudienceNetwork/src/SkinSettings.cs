using UnityEngine;

public class SkinSettings : ScriptableObject
{
	public int skinID;
}
