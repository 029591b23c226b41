using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public bool triggered;

	public void TutorialTrigger()
	{
		triggered = true;
	}

	// Shows the tutorial once it has been triggered.
	public void StartTutorial()
	{
		if (triggered)
			gameObject.SetActive(true);
	}
}
