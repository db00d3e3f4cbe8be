/*
 * Runs the environment screen's tap flows: an open environment is stored and moves on, while a
 * locked one opens an unlock alert that pays in coins or goes through the store. The other buttons
 * ignore input while that alert is up.
 */
using UnityEngine;
using Xunit;

public class MenuEnvironmentTests : GameTest
{
    private static string Message { get { return Find<GUIText>("UnlockMessage").text; } }

    [Fact]
    public void AnUnlockedEnvironmentIsStoredAndLoadsPlaneSelect()
    {
        Start("MenuEnvironment");
        host.Tap("Day");
        Assert.Equal("day", PlayerPrefs.GetString("optionenvironment"));
        Assert.Equal("MenuPlaneSelect", Application.loadedLevelName);
    }

    [Fact]
    public void ALockedEnvironmentOpensTheAlertAndUnlocksWithEnoughCoins()
    {
        PlayerPrefs.SetInt("coins", 25);
        Start("MenuEnvironment");
        GUITexture badge = Find<EnvironmentSelect>("Dusk").lockGameObject;
        Assert.True(badge.enabled);
        host.Tap("Dusk");
        // The choice is stored even though Dusk is still locked.
        Assert.Equal("dusk", PlayerPrefs.GetString("optionenvironment"));
        Assert.Equal("Unlock the dusk environment for 10 coins?\nYou have 25 coins.", Message);
        Assert.False(Find<EnvironmentSelect>("Day").acceptInput);
        Assert.False(Find<BackButton>("Back").acceptInput);
        host.Tap("Unlock");
        // The unlock costs 10 coins: 25 - 10 = 15, saved to the prefs at once.
        Assert.Equal(15, Locks.coins);
        Assert.Equal(15, PlayerPrefs.GetInt("coins"));
        Assert.False(Locks.IsEnvLocked(1));
        host.Tap("Close");
        Assert.False(GameObject.Find("UnlockAlert"));
        // Closing the alert hides the lock badge and gives input back to the screen's buttons.
        Assert.False(badge.enabled);
        Assert.True(Find<BackButton>("Back").acceptInput);
        host.Tap("Dusk");
        Assert.Equal("MenuPlaneSelect", Application.loadedLevelName);
    }

    [Fact]
    public void WithTooFewCoinsTheEnvironmentStaysLocked()
    {
        PlayerPrefs.SetInt("coins", 3);
        Start("MenuEnvironment");
        host.Tap("Dusk");
        host.Tap("Unlock");
        // 3 coins against the price of 10 leave 7 missing; nothing is paid, and Dusk still does
        // not load the next scene.
        Assert.Equal("You need 7 more coins.", Message);
        Assert.Equal(3, Locks.coins);
        Assert.True(Locks.IsEnvLocked(1));
        host.Tap("Close");
        host.Tap("Dusk");
        Assert.Equal("MenuEnvironment", Application.loadedLevelName);
    }

    [Fact]
    public void AStoreEnvironmentUnlocksOnlyWhenTheStoreIsPaid()
    {
        Start("MenuEnvironment");
        host.Tap("Night");
        Assert.Equal("Unlock the night environment in the store?", Message);
        host.Tap("Unlock");
        // With the store unpaid only the start of the failure text is fixed; the environment stays
        // locked until AnswerPaid and a second Unlock tap.
        Assert.StartsWith("Purchase failed: ", Message);
        Assert.True(Locks.IsEnvLocked(3));
        StoreKit.AnswerPaid();
        host.Tap("Unlock");
        Assert.Equal("Purchase successful: unlocked!", Message);
        Assert.False(Locks.IsEnvLocked(3));
        host.Tap("Close");
        Assert.False(Find<EnvironmentSelect>("Night").lockGameObject.enabled);
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Start("MenuEnvironment");
        host.Tap("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
