public abstract class PlayerState
{
}
