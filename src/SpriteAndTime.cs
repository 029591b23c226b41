/*
 * Serializable pair of a sprite and a float time, with no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class SpriteAndTime
{
	public Sprite sprite;

	public float time;
}
