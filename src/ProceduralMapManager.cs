/*
 * Records destroyed enemy IDs in call order. Duplicates are kept and nothing here removes them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProceduralMapManager : MonoBehaviour
{
	public static ProceduralMapManager instance;
	public List<int> destroyedEnemyIDs = new List<int>();

	private void Awake()
	{
		instance = this;
	}

	public void EnemyDestroyedID(int id)
	{
		destroyedEnemyIDs.Add(id);
	}
}
