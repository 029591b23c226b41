using UnityEngine;

// A tile holder in a dynamic object group's prefab; in the editor it drops the tile built under it.
public class TileController : MonoBehaviour, ITileController
{
	public void EditorDestroyTile()
	{
		for (int i = transform.childCount - 1; i >= 0; i--)
			DestroyImmediate(transform.GetChild(i).gameObject);
	}
}
