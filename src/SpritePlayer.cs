/*
 * Animates a SpriteRenderer by stepping through sprites at fps frames per second from a coroutine
 * started in Start, and can turn the object each frame along the camera's offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SpritePlayer : MonoBehaviour
{
	public bool loop;

	public SpriteRenderer render;

	public Sprite[] sprites;

	public int fps;

	public bool lookAtCamera;

	private Vector3 lastCameraPosition;

	private void Start()
	{
		base.StartCoroutine(this.SpriteStream());
	}

	private void Update()
	{
		if (this.lookAtCamera)
		{
			this.LookAtCamera();
		}
	}

	private void LookAtCamera()
	{
		Vector3 offset = Camera.main.transform.position - this.lastCameraPosition;
		if (offset.magnitude > 0f)
		{
			offset.x = 0f;
			offset.y = 0f;
			base.transform.forward = offset;
		}
	}

	public IEnumerator SpriteStream()
	{
		int currentSprite = 0;
		for (;;)
		{
			this.render.sprite = this.sprites[currentSprite];
			currentSprite++;
			if (currentSprite > this.sprites.Length - 1)
			{
				// Looping wraps to frame 0; otherwise the last frame is held and shown on each
				// tick. At fps 10 each frame lasts 0.1 s.
				currentSprite = this.loop ? 0 : (this.sprites.Length - 1);
			}
			yield return new WaitForSeconds(1f / (float)this.fps);
		}
	}
}
