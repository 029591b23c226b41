/*
 * Groups the in-game popup widgets: combo, points and size-up labels, key and coin pickup groups,
 * and fever mode image, group and slider, with private counters for coins, kills, points and
 * combo.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIPopups : MonoBehaviour
{
	public TextMeshProUGUI ComboText;

	/// <summary>
	/// Space only adds a gap above pointsText in the Inspector.
	/// </summary>
	[Space]
	public TextMeshProUGUI pointsText;

	public TextMeshProUGUI addPointsText;

	public TextMeshProUGUI sizeUpText;

	public CanvasGroup keysGroup;

	public CanvasGroup coinsPickup;

	public Image feverModePopup;

	public CanvasGroup feverModeGroup;

	public Slider feverModeSlider;

	private bool feverModeON;

	private int lastCoins;

	private int lastKill;

	private int points;

	private int pointsCombo;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void FeverModePopupBehaviour()
	{
	}

	public void FeverModePopup()
	{
	}

	public void CoinPickup(int coins)
	{
	}

	public void CountRuby()
	{
	}

	public void CountOneAtPoint(Vector3 worldPos)
	{
	}

	public void SizeUp()
	{
	}

	public void CountPoints()
	{
	}

	public void AddCombo(int combo)
	{
	}
}
