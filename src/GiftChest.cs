using UnityEngine;

// The gift's chest, squashed and stretched by skewAmount.
public class GiftChest : MonoBehaviour
{
	public float skewAmount;

	private void Update()
	{
		transform.localScale = new Vector3(1 + skewAmount, 1 - skewAmount, 1);
	}
}
