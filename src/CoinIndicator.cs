using DG.Tweening;
using UnityEngine;

public class CoinIndicator : MonoBehaviour
{
	// Pulses once when a coin reaches it.
	public void FlyToThis()
	{
		transform.DOKill(true);
		J.PunchScale(1, transform, 0.2f, 0.2f);
	}
}
