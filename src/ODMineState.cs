/// <summary>
/// Player state with no members; being in it counts as super-power mode.
/// </summary>
public class ODMineState : PlayerState
{
}
