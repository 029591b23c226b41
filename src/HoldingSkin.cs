using System;

// The skin the player holds, saved when a shop slot is equipped.
[Serializable]
public class HoldingSkin
{
	public int skinID;
}
