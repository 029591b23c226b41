// A player vehicle; drones and the boss read its damage id.
public class Foo_Boat : Player
{
	protected override void Awake()
	{
		playerDamageID = 2;
		base.Awake();
	}
}
