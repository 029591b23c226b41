public partial class UIXP
{
	/// <summary>
	/// Signature for level-up callbacks that receive an int rank.
	/// </summary>
	public delegate void OnLevelUP(int rank);
}
