/*
 * Each test opens the skin shop and taps slot N's unlock button as SkinN/unlockN. A successful buy
 * takes diamonds, sets circle[N] to 0 and adds one to Numberofskins. Tapping the slot itself
 * equips it.
 */
using UnityEngine;
using Xunit;

// The skin shop.
public partial class GameTests
{
    /// <summary>
    /// Holds the "tap " command together with the content path, so a slot name completes the
    /// command.
    /// </summary>
    private const string Skins = "tap SkinWnd/Img_DB/Scroll View/Viewport/Content/";

    [Fact]
    public void SkinShopBuysAndEquips()
    {
        Start("diamondAmmound=250");
        string shown = Run("tap MainWnd/MainButton/Btn_Skin", "show");
        Assert.Contains("Android showChap(0)", shown);
        Assert.Contains("SkinWnd/Img_DB/Diamond/Text: 250", shown);
        // Slot 0 is owned from the start, so it has no unlock button to tap.
        Assert.Contains("no tap", Run(Skins + "Skin0/unlock0"));
        Assert.Contains("PlayOneShot Buy", Run(Skins + "Skin1/unlock1"));
        // Slot 1 costs 100: 250 - 100 leaves 150, and the owned count goes from 1 to 2.
        Assert.Equal(new[] { 150, 0, 2 }, new[] { SaveManager.diamondAmmound, SaveManager.circle[1], SaveManager.Numberofskins });
        Assert.Contains("no tap", Run(Skins + "Skin1/unlock1"));
        // Tapping an owned slot equips it, toasts its ID, swaps the player's sprites and closes
        // the shop.
        Assert.Contains("LogShow/Text: 当前切换的皮肤ID为Skin1", Run(Skins + "Skin1", "show"));
        Assert.Equal(1, SaveManager.SkinID);
        Assert.Equal("Skin1R", PlayerManager.Instance.sprs[1].GetComponent<SpriteRenderer>().sprite.name);
        Assert.DoesNotContain("SkinWnd", Run("show"));
        Host.Boot();
        Assert.Equal(new[] { 150, 0, 1 }, new[] { SaveManager.diamondAmmound, SaveManager.circle[1], SaveManager.SkinID });
    }

    [Fact]
    public void LockWithTooFewDiamondsChangesNothing()
    {
        Start("diamondAmmound=150");
        // Slot 4 costs 200, more than the 150 held, so the toast names the button, NotBuy plays
        // and no saved field changes.
        string said = Run("tap MainWnd/MainButton/Btn_Skin", Skins + "Skin4/unlock4");
        Assert.Contains("Android UnityShowToast(unlock4)\nAudioSource.PlayOneShot NotBuy", said);
        Assert.Equal(new[] { 150, 1, 1 }, new[] { SaveManager.diamondAmmound, SaveManager.circle[4], SaveManager.Numberofskins });
    }

    [Fact]
    public void PricesGoUpByGroupOfFour()
    {
        Start("diamondAmmound=1200");
        Run("tap MainWnd/MainButton/Btn_Skin");
        // Traced from 1200: slot 3 costs 100 (1100 left), slot 4 costs 200 (900), slot 11 costs
        // 300 (600), and slot 12 costs 600 (0).
        foreach ((int slot, int left) in new[] { (3, 1100), (4, 900), (11, 600), (12, 0) })
        {
            Run(Skins + "Skin" + slot + "/unlock" + slot);
            Assert.Equal(left, SaveManager.diamondAmmound);
        }
    }

    [Fact]
    public void GeiveUnlocksWithoutPaying()
    {
        Start();
        Run("tap MainWnd/MainButton/Btn_Skin");
        // The sixth "skin"-tagged object matches slot 5 here; calling geive on its first child
        // unlocks the slot with 0 diamonds and removes the unlock button.
        GameObject.FindGameObjectsWithTag("skin")[5].transform.GetChild(0).GetComponent<ClickButton>().geive("");
        Assert.Equal(new[] { 0, 0, 2 }, new[] { SaveManager.diamondAmmound, SaveManager.circle[5], SaveManager.Numberofskins });
        Assert.Contains("no tap", Run(Skins + "Skin5/unlock5"));
    }
}
