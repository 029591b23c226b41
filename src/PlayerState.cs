/// <summary>
/// Abstract base for player states; it declares no members.
/// </summary>
public abstract class PlayerState
{
}
