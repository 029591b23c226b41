// A player vehicle; drones and the boss read its damage id.
public class Foo_Plane : Player
{
	protected override void Awake()
	{
		playerDamageID = 1;
		base.Awake();
	}
}
