// The player's AI; each enemy hit also costs it health (less when it lands on a wearable).
public class AIBehaviour : SingletonMono<AIBehaviour>
{
	public float health = 100f;
	public float selfDamage = 1f;
	public float wearableSelfDamage = 0.5f;

	public void DamageSelf(bool onWearable)
	{
		health -= onWearable ? wearableSelfDamage : selfDamage;
	}
}
