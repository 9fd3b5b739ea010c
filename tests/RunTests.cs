/*
 * Tapping Img_Click on the main menu starts a run in PlayWnd. The tests force a death by setting
 * PlayerManager.Instance.IsDie and move time forward with waits. They read the window texts, the
 * Android calls and the prefs file to follow death, revive and play again.
 */
using System.IO;
using Xunit;

// The run, death, revive and play again.
public partial class GameTests
{
    [Fact]
    public void RunStartsFromMenuAndShowsDiamondPopup()
    {
        Start("bestDistance=5");
        // Starting a run resets bestDistance from the saved 5 to 0, and the menu's start area then
        // stops answering taps.
        string shown = Run("tap MainWnd/Img_Click", "wait 0.1", "show");
        Assert.Contains("PlayWnd/Txt_num: 0", shown);
        Assert.DoesNotContain("MainWnd", shown);
        Assert.Equal(0, SaveManager.bestDistance);
        Assert.Contains("no tap", Run("tap MainWnd/Img_Click"));
        // Setting PlayWnd.Diamond writes through to the saved total and shows a +1 popup that is
        // cleared after one second.
        PlayWnd.Instance.Diamond = 7;
        Assert.Equal(7, SaveManager.diamondAmmound);
        Assert.Contains("PlayWnd/Txt_Diamond: +1", Run("show"));
        Assert.Contains("PlayWnd/Txt_Diamond: \n", Run("wait 1", "show"));
    }

    [Fact]
    public void DeathShowsGameOverAndReviveCountdown()
    {
        Start();
        Run("tap MainWnd/Img_Click");
        PlayerManager.Instance.IsDie = true;
        // One second after death there is no game-over panel yet; by 2.1 seconds both the
        // game-over panel and a revive countdown starting at 3 are shown.
        string said = Run("wait 1", "show");
        Assert.DoesNotContain("GameOver", said);
        said += Run("wait 1.1", "show");
        Assert.Contains("PlayWnd/GameOver/Img_EndShow/Text: 0", said);
        Assert.Contains("PlayWnd/GameDie/Img_EndShow/Image/Text: 3", said);
        // The revive button shows the toast, plays Buy and leaves 10 diamonds saved.
        said += Run("tap PlayWnd/GameDie/Btn_PlayGoOn", "show");
        Assert.Contains("LogShow/Text: 广告弹窗", said);
        Assert.Contains("PlayOneShot Buy", said);
        Assert.Equal(10, SaveManager.diamondAmmound);
        // The countdown drops by one each second; after the third second only the game-over panel
        // remains.
        Assert.Contains("GameDie/Img_EndShow/Image/Text: 2", said += Run("wait 1", "show"));
        Assert.Contains("GameDie/Img_EndShow/Image/Text: 1", said += Run("wait 1", "show"));
        said += Run("wait 1", "show");
        Assert.DoesNotContain("GameDie", said.Substring(said.LastIndexOf("scene:")));
        Assert.Contains("PlayWnd/GameOver", said.Substring(said.LastIndexOf("scene:")));
        // A split count of 2 means the full-screen video was requested exactly once during the
        // whole sequence.
        Assert.Equal(2, said.Split("Android fullVideo(0)").Length);
        said = Run("tap PlayWnd/GameOver/Btn_PlayAgain", "show");
        Assert.Contains("Android showBanner(0)", said);
        Assert.Contains("scene: GameStart\nMainWnd", said);
        // Play again returns to the menu with a banner, and the 10 diamonds are written to the
        // prefs file.
        Assert.Contains("diamondAmmound=10", File.ReadAllText("PlayerPrefs.txt"));
    }
}
