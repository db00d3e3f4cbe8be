/*
 * Checks the plane-select screen's layout and tap flows: open planes are chosen for the missions,
 * locked ones unlock with coins, and series packs unlock only through a paid store.
 */
using UnityEngine;
using Xunit;

public class MenuPlaneSelectTests : GameTest
{
    /// <summary>
    /// Null when the plane has no lock badge, as for the unlocked planes below.
    /// </summary>
    private static GUITexture Badge(string button) { return Find<PlaneSelected>(button).lockGameObject; }

    [Fact]
    public void AwakePlacesTheButtonsAndLockedPlanesShowABadge()
    {
        PlayerPrefs.SetInt("packlock_0", 0);
        Start("MenuPlaneSelect");
        Assert.Equal("(x 77, y 432, 128x128)", Find<GUITexture>("NightHawk").pixelInset.ToString());
        // Checked within two decimals against 1280 * (0.06 + 0.12 * 70), which is 10828.8.
        Assert.Equal(1280 * (0.06f + 0.12f * 70), Find<GUITexture>("X3").pixelInset.x, 2);
        Assert.Equal("(x 0, y 239, 1280x154)", Find<GUITexture>("TabCargo").pixelInset.ToString());
        Assert.True(Badge("FlyingFortress") == null);
        Assert.True(Badge("Seahorse") == null);
        Assert.True(Badge("Hornet").enabled);
        Assert.Equal("(x 323, y 344, 43x43)", Badge("Hornet").pixelInset.ToString());
        // With pack 0 saved as unlocked, the passenger unlock button is gone while the cargo one
        // is still there.
        Assert.False(GameObject.Find("UnlockPassenger"));
        Assert.True(GameObject.Find("UnlockCargo"));
    }

    [Theory]
    [InlineData("FlyingFortress", 12)]
    [InlineData("Seahorse", 26)]
    public void AnUnlockedPlaneIsChosenForTheMissions(string button, int planeIndex)
    {
        Start("MenuPlaneSelect");
        host.Tap(button);
        Assert.Equal(planeIndex, Settings.planeIndex);
        Assert.Equal("MenuMissionSelect", Application.loadedLevelName);
    }

    [Fact]
    public void ALockedPlaneUnlocksWithCoinsAndCanThenBeChosen()
    {
        PlayerPrefs.SetInt("coins", 10);
        Start("MenuPlaneSelect");
        host.Tap("ArcticTern");
        Assert.Equal("Unlock this plane for 10 coins?\nYou have 10 coins.", Find<GUIText>("UnlockMessage").text);
        // While the unlock alert is up, tapping another plane leaves the screen where it is.
        host.Tap("NightHawk");
        Assert.Equal("MenuPlaneSelect", Application.loadedLevelName);
        host.Tap("Unlock");
        host.Tap("Close");
        Assert.False(Badge("ArcticTern").enabled);
        // Exactly the 10 coins are spent, leaving 0, and ArcticTern can then be chosen as plane
        // 13.
        Assert.Equal(0, Locks.coins);
        host.Tap("ArcticTern");
        Assert.Equal(13, Settings.planeIndex);
        Assert.Equal("MenuMissionSelect", Application.loadedLevelName);
    }

    [Fact]
    public void APackUnlocksItsPlanesOnlyWhenTheStoreIsPaid()
    {
        Start("MenuPlaneSelect");
        host.Tap("UnlockMilitary");
        Assert.Equal("Unlock this series of planes in the store?", Find<GUIText>("UnlockMessage").text);
        host.Tap("Unlock");
        // The unpaid store leaves plane 32 locked; after AnswerPaid a second tap buys the whole
        // series.
        Assert.True(Locks.IsLocked(32));
        StoreKit.AnswerPaid();
        host.Tap("Unlock");
        Assert.Equal("Purchase successful: the whole series is unlocked!", Find<GUIText>("UnlockMessage").text);
        host.Tap("Close");
        Assert.False(Badge("Lightning").enabled);
        Assert.False(Badge("Thor").enabled);
        Assert.False(GameObject.Find("UnlockMilitary"));
        // Lightning and Thor lose their badges and the pack button goes, but Hornet stays locked.
        Assert.True(Badge("Hornet").enabled);
    }

    [Fact]
    public void BackLoadsTheEnvironmentSelect()
    {
        Start("MenuPlaneSelect");
        host.Tap("Back");
        Assert.Equal("MenuEnvironment", Application.loadedLevelName);
    }
}
