/// <summary>
/// Enumeration with a single value, evade, and no others.
/// </summary>
public enum KeyType
{
	evade
}
