/*
 * Shows where the player stands on a three-league track. A stage number is split into a league
 * index and a position inside it, which pick the current and next league skins, fill up to five
 * dots and set the level text. InitializeUI and ProgressTo both feed CalculateLeagues completed
 * stages plus one, and ProgressTo then animates the current dot, which is kept in
 * currentLevelImage between calls.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UILeaguesProgress : MonoBehaviour
{
    public List<Image> levelsPointsFill;
    public List<Image> keysDone;

    public List<RectTransform> labels;

    public TextMeshProUGUI levelText;

    public LayoutGroup layout;

    public int[] stagesInLeague;
    public int[] LevelNumbersInCurrentLeague { get; private set; }

    public Sprite currentSprite;
    public Sprite completeSprite;

    public Image currentSkin;
    public Image nextSkin;

    public Sprite[] stageSkins;

    public int loops;
    public int league;
    public int level;

    private Image currentLevelImage;

    /// <summary>
    /// Clears every dot to a transparent, spriteless image first, so dots the calculation never
    /// reaches stay hidden; any exception, such as an index outside stagesInLeague or the dot list,
    /// is reported and logged, not thrown.
    /// </summary>
    public void InitializeUI(int currentLevel)
    {
        foreach (Image point in levelsPointsFill)
        {
            point.sprite = null;
            point.color = new Color(0, 0, 0, 0);
        }

        try
        {
            CalculateLeagues(currentLevel + 1);
        }
        catch (System.Exception ex)
        {
            Utils.SendExceptionMessage(ex);
            Debug.LogException(ex);
        }
    }

    private void CalculateLeagues(int currentLevel)
    {
        if (currentLevelImage)
            currentLevelImage.sprite = completeSprite;

        currentLevelImage = null;

        int levelSum = 0;
        bool foundLeague = false;

        for (int i = 0; i < 3; i++)
        {
            int startValue = levelSum;
            int endValue = levelSum + stagesInLeague[i];

            // Picks the first league whose running end reaches currentLevel. With {5,5,5} and
            // currentLevel 7: league 1, level 2. If currentLevel passes every league, the last
            // league takes it.
            if ((currentLevel <= endValue || i == 2) && !foundLeague)
            {
                league = i;

                level = currentLevel - startValue;

                // Zero-based stage numbers of the league found here, e.g. {5,5,5} and league 1
                // give 5 to 9.
                LevelNumbersInCurrentLeague = Enumerable.Range(startValue, stagesInLeague[i]).ToArray();

                foundLeague = true;

                foreach (Image point in levelsPointsFill)
                {
                    point.sprite = null;
                    point.color = new Color(0, 0, 0, 0);
                }
            }

            levelSum += stagesInLeague[i];
        }

        // Level equals the league size at the exact end of a league; that moves to the next league
        // at 0, and the last league wraps by modulo, also past its end.
        if (level >= stagesInLeague[league])
        {
            if (league < 2)
            {
                league++;
                level = 0;
            }
            else
            {
                level %= stagesInLeague[2];
            }
        }

        currentSkin.sprite = stageSkins[league];

        // With loops above zero the next skin is always the last league's; otherwise it cycles 0,
        // 1, 2, 0.
        int next = loops > 0 ? 2 : (league + 1) % 3;

        nextSkin.sprite = stageSkins[next];


        // Only five dots are drawn, so levelsPointsFill needs at least five entries; with level 2,
        // dots 0 and 1 show complete, dot 2 is current and remembered, and the rest stay cleared.
        for (int i = 0; i < 5; i++)
        {
            if (i < level)
            {
                levelsPointsFill[i]
                    .SetState2(sprite: completeSprite, color: Color.white, b: false);
            }
            else if (i == level)
            {
                levelsPointsFill[i]
                    .SetState2(sprite: currentSprite, color: Color.white, b: false);
                currentLevelImage = levelsPointsFill[i];
            }
        }

        // Shows level plus one, or the raw stage number when level is -1.
        levelText.text = (level + 1).ToString() == "0" ? currentLevel.ToString() : (level + 1).ToString();
    }

    public void ProgressTo()
    {
        CalculateLeagues(GameData.current.GetData("data").statistics.stagesCompleted + 1);

        // No dot is marked when level falls outside 0 to 4.
        if (currentLevelImage == null)
            return;

        currentLevelImage.gameObject.SetState2(atfirst: AniToyUIState.States.First, state: AniToyUIState.States.First, delay: 0);

        currentLevelImage.gameObject.SetState2(state: AniToyUIState.States.Second, delay: 0.5f);
    }

    public void ShowLabelAt(int labelID, int level)
    {
        // The label text is one-based; the label is activated, snapped to its first state, its own
        // and its first grandchild's animator components refreshed, then moved to the second state
        // after 0.5 s.
        labels[labelID].GetChild(0).GetComponent<Text>().text = (level + 1).ToString();
        labels[labelID].GetComponent<UIStartStopState>().Activate(true);

        labels[labelID].gameObject.SetState2(atfirst: AniToyUIState.States.First, state: AniToyUIState.States.First, delay: 0);

        AniToyUIAnimator.UpdateComponents(labels[labelID].gameObject);
        AniToyUIAnimator.UpdateComponents(labels[labelID].GetChild(0).GetChild(0).gameObject);

        labels[labelID].gameObject.SetState2(state: AniToyUIState.States.Second, delay: 0.5f);
    }

    public int GetLevelInLeague(int level)
    {
        // Same as level % 6 for non-negative input, e.g. 13 gives 1; negative remainders fall
        // through to 0.
        int l = level % 6;

        if (l == 1)
        {
            return 1;
        }
        else if (l == 2)
        {
            return 2;
        }
        else if (l == 3)
        {
            return 3;
        }
        else if (l == 4)
        {
            return 4;
        }
        else if (l == 5)
        {
            return 5;
        }
        else
        {
            return 0;
        }
    }
}
