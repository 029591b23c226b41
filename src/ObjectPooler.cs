/*
 * Tag-keyed queues are prefilled in Awake with size inactive copies each. Spawning rotates the
 * queue, so it returns the least recently spawned object even if that object is still in use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Pools of objects by tag; a spawn reuses the oldest one.
public class ObjectPooler : MonoBehaviour
{
	[Serializable]
	public class Pool
	{
		public string tag;
		public GameObject prefab;
		public int size;
	}

	public static ObjectPooler instance;
	public List<Pool> pools;
	private Dictionary<string, Queue<GameObject>> poolDictionary = new Dictionary<string, Queue<GameObject>>();

	private void Awake()
	{
		instance = this;
		foreach (Pool pool in pools)
		{
			Queue<GameObject> queue = new Queue<GameObject>();
			for (int i = 0; i < pool.size; i++)
			{
				GameObject obj = Instantiate(pool.prefab);
				obj.SetActive(false);
				queue.Enqueue(obj);
			}
			// A duplicate tag replaces the earlier queue.
			poolDictionary[pool.tag] = queue;
		}
	}

	public GameObject SpawnFromPool(string tag, Vector3 position, Quaternion rotation)
	{
		Queue<GameObject> queue = poolDictionary[tag];
		// An unknown tag throws KeyNotFoundException, and a pool of size 0 makes Dequeue throw.
		GameObject obj = queue.Dequeue();
		obj.SetActive(true);
		obj.transform.SetPositionAndRotation(position, rotation);
		// Putting the object back at the tail keeps it in the rotation.
		queue.Enqueue(obj);
		return obj;
	}
}
