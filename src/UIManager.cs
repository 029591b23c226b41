/*
 * Holds references to the game's UI panels, cameras, money and timer widgets, and exposes itself
 * through a static instance set in Awake so other code can reach them. The methods with bodies
 * push level progress read from Level.instance into the game module's slider, reveal the boss
 * slider group before that same refresh, write the power value to its label, and activate the
 * start cursor object.
 */
using System;
using System.Runtime.InteropServices;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public static UIManager instance;

	public Button settingsButton;

	public CanvasGroup startMenu;

	public CanvasGroup timerCanvas;

	public TextMeshProUGUI timer;

	public TMP_InputField nameField;

	public CanvasGroup moneyText;

	public TextMeshProUGUI coinsText;

	public Image coinsIcon;

	public TextMeshProUGUI rubiesText;

	public Image rubyIcon;

	public Follow userCamera;

	public Follow worldCurveController;

	public Camera uiCamera;

	public Camera mainCamera;

	public Image cameraBlackFade;

	public UIReviveScreen reviveScreen;

	public UIShop shop;

	public UILeaguesProgress leaguesProgress;

	public UITutorial tutorial;

	public UIGame gameModule;

	public UIFinish finishModule;

	public UIPopups popupsModule;

	public UIDebug debugModule;

	public UISettings settings;

	public UIRateUs rateUs;

	public UICounterManager counterManager;

	public UIBoosters boostersModule;

	public UIHome homeScreen;

	public TextMeshProUGUI powerText;

	public Vector3 startPos;

	public GameObject startPosRootParent;

	public static float currentTime;

	private int tempCoinsCount;

	private int tempRubyCount;

	public void Awake()
	{
		// Each Awake overwrites this static field, so if more than one UIManager exists the last
		// to wake wins; code reading instance before any Awake runs gets null.
		instance = this;
	}

	private void Start()
	{
	}

	public void FadeOnStart()
	{
	}

	public void FadeInAndOut(float duration = 0.2f, float delay = 0.4f)
	{
	}

	public static void ContinuousTaptic([Optional][DefaultParameterValue(0.1f)] float delay, [Optional] Action onTaptic)
	{
	}

	public void UpdateMoneyText(bool counter = false, bool ruby = false, int value = -1, float counterTime = 1f)
	{
	}

	public void InputName(string text)
	{
	}

	public void RunTimer(int time, UnityAction onTimerEnd)
	{
	}

	public void HideStartMenu()
	{
	}

	public void Restart(float delay)
	{
	}

	public void UpdateLevelSlider()
	{
		gameModule.UpdateSlider(Level.instance.currentLevelProgress);
	}

	public void UpdateLevelBossSlider()
	{
		// Makes the boss group fully opaque first, then reuses the regular refresh so both sliders
		// show the same currentLevelProgress.
		gameModule.bossSliderGroup.alpha = 1f;
		UpdateLevelSlider();
	}

	public void UpdatePower(int power)
	{
		// With no format string, a power of 1500 is shown as "1500", without group separators.
		powerText.text = power.ToString();
	}

	// Shows the cursor that guides the player to startPos.
	public void Target()
	{
		StartCursorTarget.instance.gameObject.SetActive(true);
	}
}
