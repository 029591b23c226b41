using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	public GameObject turretAttackedTutorial;
	public bool turretAttackedShown;

	// Shown once, the first time the turret is attacked.
	public void TurretAttackedTutorialStart()
	{
		if (turretAttackedShown) return;
		turretAttackedShown = true;
		turretAttackedTutorial.SetActive(true);
	}
}
