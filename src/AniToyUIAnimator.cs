using UnityEngine;

public static class AniToyUIAnimator
{
	// Puts every state component under the object into its current state at once.
	public static void UpdateComponents(GameObject target)
	{
		foreach (AniToyUIState s in target.GetComponentsInChildren<AniToyUIState>())
			s.Apply();
	}
}
