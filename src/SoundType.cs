/// <summary>
/// Enumeration of two sound identifiers: Foo_Drone1FX and Heli_StopFlying.
/// </summary>
public enum SoundType
{
	Foo_Drone1FX,
	Heli_StopFlying
}
