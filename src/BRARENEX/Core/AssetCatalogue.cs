using System.Linq;
using UnityEngine;

namespace BRARENEX.Core
{
	public static class AssetCatalogue
	{
		// The assets of type T registered under Resources "<group>/<name>/".
		public static T[] Get<T>(string group, string name)
		{
			return Resources.LoadAll<Object>(group + "/" + name).OfType<T>().ToArray();
		}
	}
}
