public enum KeyType
{
	evade
}
