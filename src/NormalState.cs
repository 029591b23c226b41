/// <summary>
/// Player state with no members; PlayerStateMachine starts in it.
/// </summary>
public class NormalState : PlayerState
{
}
