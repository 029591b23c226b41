/*
 * Holds a shop page's position, title, image, colour and slots, and refreshes it on each enable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class UIShopPage : MonoBehaviour 
{
	public float pagePosition;
	public TextMeshProUGUI pageName;
	public Image pageImage;
	public Color pageColor;
	public List<UIShopSlot> slots;
	
	public void OnEnable () {
	    Refresh();
	}
}
