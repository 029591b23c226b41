/*
 * Instance is set in Awake, or found in the scene if it is read first. FindObjectOfType gives null
 * when no such object exists.
 */
using UnityEngine;

public class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null) instance = FindObjectOfType<T>();
			return instance;
		}
	}

	protected virtual void Awake()
	{
		instance = (T)this;
	}
}
