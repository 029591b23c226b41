using DG.Tweening;
using UnityEngine;

// An energy ball booster; it flies to its target once thrown.
public class Booster_Energy : MonoBehaviour
{
	public enum BoosterOwner
	{
		player,
		enemy
	}

	public BoosterOwner boosterOwner;
	public float speed = 20f;
	public bool isEnabled;

	public void EnableBooster()
	{
		isEnabled = true;
		gameObject.SetActive(true);
	}

	public void CalculatedThrow(Vector3 target)
	{
		EnableBooster();
		transform.SetParent(null);
		transform.DOMove(target, Vector3.Distance(transform.position, target) / speed).SetEase(Ease.Linear);
	}
}
