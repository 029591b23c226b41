/*
 * Declares a UIScreen subclass that overrides Show. It keeps three flags, for music, sounds and
 * haptics, each beside a matching Toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISettings : UIScreen
{
	public void InitializeSettings()
	{
	}

	public override void Show()
	{
	}

	public void SetSound(bool check)
	{
	}

	public void SetMusic(bool check)
	{
	}

	public void SetHaptic(bool check)
	{
	}

	public void Policy()
	{
	}

	public void Close()
	{
	}

	public void SaveSettings()
	{
	}

	public void LoadSettings()
	{
	}

	public RectTransform panel;

	public GameObject restoreButton;

	public bool musicOn;

	public bool soundsOn;

	public bool hapticOn;

	public Toggle musicToggle;

	public Toggle soundToggle;

	public Toggle hapticToggle;
}
