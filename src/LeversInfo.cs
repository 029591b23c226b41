using System;

// Upgrade levels bought for the golem.
[Serializable]
public class LeversInfo
{
	public int golemHp;
	public int golemDamage;
}
