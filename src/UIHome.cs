/*
 * Home screen that refreshes the league progress bar from completed stages whenever the app
 * resumes; its home and resume buttons both hide the screen with a click sound.
 */
using UnityEngine;

public class UIHome : UIScreen
{
    public void InitializeHomeScreen()
    {
        AppUnityIntegration.OnPauseHandler += pauseStatus =>
        {
            if (!pauseStatus)
            {
                (Global.Get("leagues_progress") as UILeaguesProgress).InitializeUI(GameData.current.GetData("data").statistics.stagesCompleted);
            }
        };
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void ClickHome()
    {
        this.Hide();
        SoundManager.PlaySound("uiClick");
    }

    public void ClickResume()
    {
        this.ClickHome();
    }
}
