using DG.Tweening;
using UnityEngine;

// A small UI icon that flies to a target and hides.
public class DXChange : MonoBehaviour
{
	public void StartFollowObject(Transform target, float duration, float delay, float scale, Vector2 startOffset)
	{
		if (transform is RectTransform rect) rect.anchoredPosition = startOffset;
		transform.DOScale(Vector3.one * scale, delay);
		transform.DOMove(target.position, duration).SetDelay(delay).OnComplete(() => gameObject.SetActive(false));
	}
}
