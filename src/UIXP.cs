/*
 * Holds a slider, level and XP texts, the current rank and a level-up callback for an XP display.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class UIXP : MonoBehaviour
{
	[System.Serializable]
	public class RanksData
	{
		/// <summary>
		/// Each rank defaults to a base of 1000 XP and a bonus of 200 XP.
		/// </summary>
		public float RankXP = 1000f;

		public float RankXPBonus = 200f;
	}

	public void Initialize(float myXP, int myRank)
	{
	}

	public void SetXP(float XP, float delay)
	{
	}

	public int currentRank;

	public UIXP.OnLevelUP onLevelUP;

	public Slider slider;

	public TextMeshProUGUI currentLevelText;

	public TextMeshProUGUI nextLevelText;

	public TextMeshProUGUI rankXPText;
}
