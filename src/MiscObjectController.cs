/*
 * Two inspector fields, a flag and a tile parent transform, with no logic here.
 */
using UnityEngine;

public class MiscObjectController : MonoBehaviour
{
	public bool needTileParent;

	public Transform tileParent;
}
