/// <summary>
/// Lazily creates a single T the first time Instance is read.
/// </summary>
public class SingletonBase<T> where T : class, new()
{
	private static T instance;

	public static T Instance => instance ?? (instance = new T());
}
