/*
 * Each read of SFX loads every AudioClip under Resources "SFX" again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataAssets : SingletonBase<DataAssets>
{
	public List<AudioClip> SFX => Resources.LoadAll<AudioClip>("SFX").ToList();
}
