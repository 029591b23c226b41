/*
 * Static access to the gift UI and shop manager references.
 */
using UnityEngine;

public class UI : MonoBehaviour
{
	public static UI instance;

	public UIGift gift;

	public ShopManager shopManager;

	private void Awake()
	{
		instance = this;
	}
}
