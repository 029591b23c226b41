public class ODMineState : PlayerState
{
}
