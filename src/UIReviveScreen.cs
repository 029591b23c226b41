/*
 * Declares a MonoBehaviour holding a screen's canvas group, progress images, texts and button,
 * plus a revive counter, a success flag and a private DOTween close tween. isReviveReady returns
 * false.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIReviveScreen : MonoBehaviour
{
	public void ShowReviveScreen()
	{
	}

	public void Reset()
	{
	}

	public bool isReviveReady()
	{
		return default(bool);
	}

	public void Revive_Watch()
	{
	}

	public void Revive_Callback(bool success)
	{
	}

	public void CloseReviveScreen(bool gameOver)
	{
	}

	public CanvasGroup group;

	public Image blackout;

	public Image counterProgressLine;

	public Image counterProgressCenter;

	public TextMeshProUGUI header;

	public TextMeshProUGUI noThanks;

	public UIPerfectButton reviveButton;

	/// <summary>
	/// A plain delegate field, so it stays null until something assigns it.
	/// </summary>
	public Action onReviveFailed;

	public bool reviveSucceed;

	public int revivesCount;

	private Tween closeTween;
}
