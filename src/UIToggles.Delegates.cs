public partial class UIToggles
{
	/// <summary>
	/// Signature for switch callbacks that receive an int index.
	/// </summary>
	public delegate void OnSwitchCallback(int index);
}
