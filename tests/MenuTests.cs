/*
 * Each test drives a main-menu window through the host and reads or sets SaveManager's static
 * fields directly. Calling Host.Boot again, without rewriting the prefs file, stands in for the
 * next launch, which shows what was persisted.
 */
using UnityEngine;
using Xunit;

// The main menu's windows, sound, toast and saved data.
public partial class GameTests
{
    [Fact]
    public void SoundToggleFlipsSavedSettingAndSilencesClips()
    {
        Start("audioEnable=1");
        // Setting the toggle to the saved state at start flips nothing.
        Assert.Equal(1, SaveManager.audioEnable);
        // One tap turns the saved flag from 1 to 0 and disables the AudioManager, so the next
        // button tap plays no clip.
        Run("tap MainWnd/MainButton/Toggle_audio");
        Assert.Equal(0, SaveManager.audioEnable);
        Assert.False(AudioManager.Instance.enabled);
        Assert.DoesNotContain("PlayOneShot", Run("tap MainWnd/MainButton/Btn_Theme"));
        // The game reboots on the same prefs file; the toggle still reads off and opening a window
        // stays silent.
        Host.Boot();
        string shown = Run("tap MainWnd/MainButton/Btn_Achievement", "show");
        Assert.Contains("MainWnd/MainButton/Toggle_audio: off", shown);
        Assert.DoesNotContain("PlayOneShot", shown);
    }

    [Fact]
    public void RecordsShowDiamondsDistanceAndRankTimeOnceSet()
    {
        Start("diamondAmmound=5\nbestDistance=9");
        string shown = Run("tap MainWnd/MainButton/Btn_RankingList", "show");
        // Opening the records window prints the banner call first and then the button sound.
        Assert.Contains("Android showBanner(0)\nAudioSource.PlayOneShot Button", shown);
        Assert.Contains("RankingListWnd/Img_DB/Diamond/Text: 5", shown);
        Assert.Contains("Btn_Grid/DB/Score: 9", shown);
        // Until rankTime is set, the time field is empty; the next line sets it directly, and a
        // plain show picks it up without reopening the window.
        Assert.Contains("Btn_Grid/DB/Time: \n", shown);
        SaveManager.rankTime = "01:30";
        Assert.Contains("Btn_Grid/DB/Time: 01:30", Run("show"));
        Assert.DoesNotContain("RankingListWnd", Run("tap RankingListWnd/Img_DB/Btn_Return", "show"));
    }

    [Fact]
    public void AchievementsShowSkinsOwned()
    {
        Start("Numberofskins=3");
        Assert.Contains("AchievementWnd/Img_DB/Txt_Skins: 3", Run("tap MainWnd/MainButton/Btn_Achievement", "show"));
        Assert.Contains("PlayOneShot Button", Run("tap AchievementWnd/Img_DB/Btn_Return"));
        Assert.DoesNotContain("AchievementWnd", Run("show"));
    }

    [Fact]
    public void ThemesOpenAndClose()
    {
        Start();
        Run("tap MainWnd/MainButton/Btn_Theme");
        Assert.Contains("PlayOneShot Button", Run("tap ThemeWnd/Img_DB/Btn_Return"));
        Assert.Contains("no tap", Run("tap ThemeWnd/Img_DB/Btn_Return"));
    }

    [Fact]
    public void ToastShowsOneLineInOneWindow()
    {
        Start();
        // Two toasts in a row: only the latest text is shown.
        LogShow.ShowText("first");
        LogShow.ShowText("second");
        string shown = Run("show");
        Assert.Contains("LogShow/Text: second", shown);
        // One "LogShow" in the output splits it into two pieces, and 2 - 1 = 1 proves a second
        // toast reused the window.
        Assert.Equal(1, shown.Split("LogShow").Length - 1);
    }

    [Fact]
    public void SavedDataComesBackAtNextStart()
    {
        Start();
        SaveManager.diamondAmmound = 42;
        SaveManager.bestDistance = 8;
        SaveManager.audioEnable = 0;
        // Marks skin 3 as owned (0 in circle) and equips it, so after the reboot the player's left
        // sprite must be Skin3L.
        SaveManager.circle[3] = 0;
        SaveManager.SkinID = 3;
        SaveManager.levelUnlock[1] = 2;
        SaveManager.SaveData();
        Host.Boot();
        Assert.Equal(new[] { 42, 8, 0, 0, 3, 2 }, new[] { SaveManager.diamondAmmound, SaveManager.bestDistance,
            SaveManager.audioEnable, SaveManager.circle[3], SaveManager.SkinID, SaveManager.levelUnlock[1] });
        Assert.Equal("Skin3L", PlayerManager.Instance.sprs[0].GetComponent<SpriteRenderer>().sprite.name);
    }
}
