/*
 * Sends this coin image on one quick jump to a random point on screen, then destroys the coin.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class UIFlyCoin : MonoBehaviour {

	public UnityEngine.UI.Image image;
	public void FlyCoins(int coins){
		image.rectTransform.DOJumpAnchorPos(new Vector2(Random.Range(0,Screen.width), Random.Range(0, Screen.height)), 1, 1, 0.2f).OnComplete(delegate{Destroy(gameObject);});
	}
}
