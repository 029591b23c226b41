/*
 * Singleton holding the three ObjectPools named below and three container transforms.
 */
using UnityEngine;

public class PoolManager : SingletonMono<PoolManager>
{
	public ObjectPool Pool_Grenade = new ObjectPool();
	public ObjectPool Pool_HitAoeIce = new ObjectPool();
	public ObjectPool Pool_HitFX = new ObjectPool();
	public Transform GrenadeContainer;
	public Transform HitFXContainer;
	public Transform FXContainer;
}
