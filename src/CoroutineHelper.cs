using System.Collections;
using UnityEngine;

// Runs a coroutine on its own object, then removes that object.
public class CoroutineHelper : MonoBehaviour
{
	public void Run(IEnumerator routine)
	{
		StartCoroutine(RunAndDestroy(routine));
	}

	private IEnumerator RunAndDestroy(IEnumerator routine)
	{
		yield return StartCoroutine(routine);
		Destroy(gameObject);
	}
}
