/*
 * Exposes a serializable game data record holding logProgress through the last awakened instance.
 */
using System;
using UnityEngine;

// Saved game data.
public class SGD : MonoBehaviour
{
	[Serializable]
	public class GameDataDynamic
	{
		public int logProgress;
	}

	public static SGD instance;
	public GameDataDynamic gameDataDynamic = new GameDataDynamic();

	private void Awake()
	{
		instance = this;
	}
}
