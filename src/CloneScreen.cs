using UnityEngine;

// Shows the fighter's clone view while the boss is being hit.
public class CloneScreen : MonoBehaviour
{
	public GameObject fighterView;

	public void FighterEnable()
	{
		fighterView.SetActive(true);
	}

	public void FighterDisable()
	{
		fighterView.SetActive(false);
	}
}
