/*
 * Shows the in-game progress slider by setting its group's alpha, and moves the slider to new
 * values with a short tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UIGame : UIScreen
{
    [Header("SLIDER OPTIONS")]
    public CanvasGroup bossSliderGroup;
    public CanvasGroup sliderGroup;
    public Slider progressSlider;
    public TextMeshProUGUI progressLevelText;

    void Start()
    {
    }
    
    public void ShowInGameSlider(float alpha = 1)
    {
        // Alpha only affects visibility; interaction and raycasts are left unchanged.
        sliderGroup.alpha = alpha;
    }

    public void UpdateSlider(float value)
    {
        // The value eases in over 0.25 s, so reads before then return intermediate numbers.
        progressSlider.DOValue(value, 0.25f);
    }
}
