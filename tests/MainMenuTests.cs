/*
 * Taps the main menu's buttons and follows the restore-purchases alert through StoreKit, whose
 * answers the tests set with AnswerPaid or restoreError.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Theory]
    [InlineData("Play", "MenuEnvironment")]
    [InlineData("Options", "MenuOptions")]
    [InlineData("Help", "Tutorial")]
    public void ButtonsLoadTheirScenes(string button, string scene)
    {
        Start();
        host.Tap(button);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void ExitQuitsAndTutorialBackReturns()
    {
        Start("Tutorial");
        host.Tap("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // The tap on Exit makes Execute return false, which the test takes as the quit.
        Assert.False(host.Execute("tap Exit"));
    }

    [Fact]
    public void RestoreWithTheUnpaidStoreShowsTheRestoredAlertAfterSixSeconds()
    {
        Start();
        host.Tap("RestorePurchases");
        Assert.Equal("Contacting the store, please wait...", Find<GUIText>("AlertMessage").text);
        Assert.True(Shown("Cancel"));
        Assert.False(Shown("Ok"));
        // While the wait alert is up the Play tap is ignored and the scene stays MainMenu.
        host.Tap("Play");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // With the unpaid store the restore answers only after six seconds, when the alert turns
        // to the success text.
        host.Wait(6);
        Assert.Equal("Your purchases have been restored.", Find<GUIText>("AlertMessage").text);
        host.Tap("Ok");
        Assert.False(GameObject.Find("Alert"));
        host.Tap("Play");
        Assert.Equal("MenuEnvironment", Application.loadedLevelName);
    }

    [Fact]
    public void CancelClosesTheWaitAlert()
    {
        Start();
        host.Tap("RestorePurchases");
        host.Tap("Cancel");
        Assert.False(GameObject.Find("Alert"));
        Assert.True(Find<Menu>("Menu").acceptInput);
    }

    [Fact]
    public void AFailedRestoreShowsTheFailedAlert()
    {
        // The error is set before Start, and the failed text shows right after the tap, with no
        // six-second wait.
        StoreKit.restoreError = "no network";
        Start();
        host.Tap("RestorePurchases");
        Assert.Equal("Your purchases could not be restored. Please try again later.", Find<GUIText>("AlertMessage").text);
        Assert.True(Shown("Ok"));
    }

    [Fact]
    public void ARestoreWithThePaidStoreUnlocksWhatWasBought()
    {
        Start();
        StoreKit.AnswerPaid();
        StoreKit.PurchaseProduct(Locks.appleSKUEnvironment[3]);
        // The store keeps the purchase across Restart while the saved locks lack it, so
        // environment 3 stays locked until the restore.
        Restart();
        StoreKit.AnswerPaid();
        Assert.True(Locks.IsEnvLocked(3));
        host.Tap("RestorePurchases");
        Assert.False(Locks.IsEnvLocked(3));
    }

    [Fact]
    public void TheCoinsLabelShowsTheCoins()
    {
        PlayerPrefs.SetInt("coins", 42);
        Start();
        Assert.Equal("Coins: 42", Find<UILabel>("Coins").text);
        Locks.coins = 7;
        host.Wait(0.02f);
        // One short wait is enough for the label to follow a changed coin count.
        Assert.Equal("Coins: 7", Find<UILabel>("Coins").text);
    }
}
