using System.Linq;
using UnityEngine;

// Lets any script reach target by key, even while it is inactive.
public class Global : MonoBehaviour
{
	public string key;

	public Object target;

	public static Object Get(string key)
	{
		return FindObjectsOfType<Global>(true).First(g => g.key == key).target;
	}
}
