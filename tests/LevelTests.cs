/*
 * Each test boots a fresh game, opens the level list from the main menu and taps cloned rows by
 * path to enter the LevelBattle scene. SelectLevelWnd.selectLevelID records which level was
 * picked. Battle outcomes are forced by setting LevelPlayer's static count and its instance's
 * IsDie or IsComplate flags directly, and then tapping the end panel's buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level list and the level battle.
public partial class GameTests
{
    /// <summary>
    /// Path of the first cloned row; a suffix of [n] reaches later rows counting from zero, so Rows
    /// + "[5]" is the row labelled Level 6.
    /// </summary>
    private const string Rows = "SelectLevelWnd/Img_DB/Scroll View/Viewport/Content/Btn_Level(Clone)";

    [Fact]
    public void LevelListShowsLevelsAndOpensOne()
    {
        Start();
        string shown = Run("tap MainWnd/MainButton/Btn_Level", "show");
        Assert.Contains("Android showChap(0)", shown);
        Assert.Contains("scene: SelectLevel", shown);
        // With no saved data, the first row shows an award of 10 and the sixth an award of 60.
        Assert.Contains(Rows + "/Img_Diamon/Text: 10\n" + Rows + "/Txt_No: Level 1", shown);
        Assert.Contains(Rows + "[5]/Img_Diamon/Text: 60\n" + Rows + "[5]/Txt_No: Level 6", shown);
        Assert.Contains("scene: GameStart\nMainWnd", Run("tap SelectLevelWnd/Img_DB/Btn_Return", "show"));
        // Tapping the first row opens LevelBattle with a remaining count of 0, and the next line
        // checks that the picked ID is 1, so IDs count from one.
        Assert.Contains("scene: LevelBattle\nBattleWnd/Img_DB/Txt_remaining: 0", Run("tap MainWnd/MainButton/Btn_Level", "tap " + Rows, "show"));
        Assert.Equal(1, SelectLevelWnd.selectLevelID);
    }

    [Fact]
    public void LockedRowOnlyDeniesAndListDoesNotGrow()
    {
        Start();
        // Row two is locked on a fresh save, so its lock button only plays the NotBuy clip and the
        // scene stays SelectLevel.
        Assert.Contains("PlayOneShot NotBuy\nscene: SelectLevel", Run("tap MainWnd/MainButton/Btn_Level", "tap " + Rows + "[1]/Btn_Lock", "show"));
        Run("tap SelectLevelWnd/Img_DB/Btn_Return", "tap MainWnd/MainButton/Btn_Level");
        // The list was opened twice, yet exactly six row clones exist, so reopening must not
        // append a second set.
        Assert.Equal(6, GameObject.all.Count(g => g.name == "Btn_Level(Clone)"));
    }

    [Fact]
    public void CompletedRowShowsMarkWithoutAward()
    {
        // A first entry of 2 marks level 1 as complete: its award disappears while level 2 still
        // shows 20, and only one completion mark is active.
        Start("levelUnlock=2,0,1,1,1,1");
        string shown = Run("tap MainWnd/MainButton/Btn_Level", "show");
        Assert.DoesNotContain(Rows + "/Img_Diamon", shown);
        Assert.Contains(Rows + "[1]/Img_Diamon/Text: 20", shown);
        Assert.Single(GameObject.all, g => g.name == "Img_Complate" && g.activeInHierarchy);
    }

    [Fact]
    public void BattleStartsEndsAndLeaves()
    {
        Start();
        Run("tap MainWnd/MainButton/Btn_Level", "tap " + Rows);
        // The count is set before Img_Click, so the tap must read it at that moment to show 4.
        LevelPlayer.RemaingNum = 4;
        Assert.Contains("BattleWnd/Img_DB/Txt_remaining: 4", Run("tap BattleWnd/Img_Click", "show"));
        // Once Img_Click has started the battle, the return button no longer answers a tap.
        Assert.Contains("no tap", Run("tap BattleWnd/Img_DB/Btn_Return"));
        LevelPlayer.instance.IsDie = true;
        // The short wait lets the forced death bring up the end panel; Btn_Again reloads
        // LevelBattle and clears IsDie.
        Assert.Contains("scene: LevelBattle", Run("wait 0.02", "tap BattleWnd/Img_DB/Img_end/Btn_Again", "show"));
        Assert.False(LevelPlayer.instance.IsDie);
        LevelPlayer.instance.IsDie = true;
        bool fired = false;
        Run("wait 0.02");
        // This timer is queued just before leaving; 0.2 seconds pass after Btn_Exit without it
        // firing, so leaving the battle drops pending timers.
        Singleton<TimerManager>.instance.Invoke(0.1f, () => fired = true);
        Assert.Contains("scene: SelectLevel", Run("tap BattleWnd/Img_DB/Img_end/Btn_Exit", "wait 0.2", "show"));
        Assert.False(fired);
        Run("tap " + Rows);
        // Before Img_Click is tapped, the return button still goes back to the list.
        Assert.Contains("scene: SelectLevel", Run("tap BattleWnd/Img_DB/Btn_Return", "show"));
    }

    [Fact]
    public void NextMovesToNextLevel()
    {
        Start();
        Run("tap MainWnd/MainButton/Btn_Level", "tap " + Rows);
        LevelPlayer.instance.IsComplate = true;
        // Btn_Next advances selectLevelID from 1 to 2 and resets IsComplate.
        Assert.Contains("scene: LevelBattle", Run("wait 0.02", "tap BattleWnd/Img_DB/Img_complate/Btn_Next", "show"));
        Assert.Equal(2, SelectLevelWnd.selectLevelID);
        Assert.False(LevelPlayer.instance.IsComplate);
    }
}
