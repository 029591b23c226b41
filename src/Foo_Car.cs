// A player vehicle; drones and the boss read its damage id.
public class Foo_Car : Player
{
	protected override void Awake()
	{
		playerDamageID = 0;
		base.Awake();
	}
}
