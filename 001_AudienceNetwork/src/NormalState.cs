public class NormalState : PlayerState
{
}
