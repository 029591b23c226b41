/*
 * Progress bar toward a skin: each step tweens itemProgressValue up by 0.05, mirrors it onto an
 * image fill, a slider and a percent label, then hides the object and raises onProgressComplete
 * with the stored skin once the step's target reaches 1.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using BRARENEX.Core;

public class UISkinProgress : UIScreen
{
	[SerializeField]
	Image itemIcon;

	[SerializeField]
	Image itemFill;

	[SerializeField]
	Slider itemSliderFill;

	[SerializeField]
	TextMeshProUGUI itemProgress;

	[Range(0, 1)]
	public float progressValue;

	public float itemProgressValue { get; private set; }

	ISkin currentSkin;

	public event Action<ISkin> onProgressComplete = null;

	public void InitializeProgress(float? startProgress = null, float? progressPerMove = null, ISkin skin = null)
	{
		currentSkin = skin;
		// A null startProgress keeps the current value.
		itemProgressValue = startProgress ?? itemProgressValue;

		for (int i = 0; i < ISkin.CATEGORY_COUNT; i++)
		{
			var packs = AssetCatalogue.Get<ISkin>("skins", ((SkinCategory) i).ToString());

			Storage.GetFloat(packs[1].GetCommulativeHash() + "_skin_progress", 0);
		}
	}

	// A win moves the progress one step.
	public void InitializeWin()
	{
		ProgressNext();
	}

	public void ProgressNext(float time = 0.75f, bool speedBased = false)
	{
		SoundManager.PlaySound("uiProgressTick");

		gameObject.SetActive(true);

		float next = itemProgressValue + 0.05f;

		Action onComplete = () => {
			gameObject.SetActive(false);

			// Raised only when this step's target is at least 1.
			if (next >= 1f)
			{
				if (onProgressComplete != null)
				{
					onProgressComplete(currentSkin);
				}
			}
		};

		if (!speedBased)
		{
			DOTween.To(() => itemProgressValue, x => {
				itemProgressValue = x;

				itemFill.fillAmount = itemProgressValue;
				itemSliderFill.value = itemProgressValue;

				// Truncates, so 0.349 shows 34%.
				itemProgress.text = ((int) (itemProgressValue * 100f)) + "%";
			}, next, time)
				.OnComplete(() => onComplete());
		}
		else
		{
			// Duration scales with the step size: 0.05 times 0.75 gives 0.0375 s instead of 0.75
			// s.
			DOTween.To(() => itemProgressValue, x => {
				itemProgressValue = x;

				itemFill.fillAmount = itemProgressValue;
				itemSliderFill.value = itemProgressValue;

				itemProgress.text = ((int) (itemProgressValue * 100f)) + "%";
			}, next, (next - itemProgressValue) * time)
				.OnComplete(() => onComplete());
		}
	}
}
