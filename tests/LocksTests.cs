/*
 * Covers the Locks component that MainMenu holds: its saved keys, pack overrides, store purchases
 * by SKU and the lock-all and unlock-all switches, each checked through IsLocked, IsEnvLocked, the
 * status array or the prefs.
 */
using UnityEngine;
using Xunit;

public class LocksTests : GameTest
{
    [Fact]
    public void AwakeReadsTheSavedLocksCoinsAndPlays()
    {
        // A saved 0 opens a plane or environment; planes with no saved key, such as 14, stay
        // locked.
        PlayerPrefs.SetInt("planelock_13", 0);
        PlayerPrefs.SetInt("environmentlock_1", 0);
        PlayerPrefs.SetInt("coins", 12);
        PlayerPrefs.SetInt("plays", 3);
        Start();
        Assert.False(Locks.IsLocked(13));
        Assert.False(Locks.IsEnvLocked(1));
        Assert.True(Locks.IsLocked(14));
        Assert.Equal(12, Locks.coins);
        Assert.Equal(3, Locks.numberOfPlays);
    }

    [Fact]
    public void ASavedPackUnlockOverridesThePlanesOfItsPack()
    {
        PlayerPrefs.SetInt("planelock_15", 2);
        PlayerPrefs.SetInt("packlock_0", 0);
        Start();
        // The saved pack key wins over plane 15's own saved 2 and opens planes 11 to 20, while 22,
        // outside that range, stays locked.
        for (int i = 11; i <= 20; i++) Assert.Equal(0, Locks.planeLockStatus[i]);
        Assert.True(Locks.IsLocked(22));
    }

    [Fact]
    public void SaveToPrefsStoresTheFreeRentalAsUnlocked()
    {
        Start();
        Assert.Equal(4, Locks.planeLockStatus[26]);
        Assert.False(Locks.IsLocked(26));
        Locks.SaveToPrefs();
        // The default of -1 tells a missing key from a stored 0; plane 26's status 4 is written as
        // 0, while 15's status 2 is kept as it is.
        Assert.Equal(0, PlayerPrefs.GetInt("planelock_26", -1));
        Assert.Equal(2, PlayerPrefs.GetInt("planelock_15"));
    }

    [Fact]
    public void PurchaseSuccessfulUnlocksBySkuAndTellsWhetherASingleItemWasBought()
    {
        Start();
        Listener listener = new GameObject("Listener").AddComponent<Listener>();
        Locks.notificationListener = listener.gameObject;
        Locks.PurchaseSuccessful(Locks.appleSKUPlane[15]);
        Assert.False(Locks.IsLocked(15));
        Assert.True(listener.single);
        Locks.PurchaseSuccessful(Locks.appleSKUEnvironment[3]);
        Assert.False(Locks.IsEnvLocked(3));
        Locks.PurchaseSuccessful(Locks.appleSKUPack[2]);
        for (int i = 31; i <= 40; i++) Assert.False(Locks.IsLocked(i));
        // The pack purchase reports false to the listener, replacing the true left by the
        // single-plane purchase.
        Assert.False(listener.single);
        Assert.Equal(0, PlayerPrefs.GetInt("packlock_2", -1));
    }

    public class Listener : MonoBehaviour
    {
        /// <summary>
        /// Receives the PurchaseSuccess message sent to notificationListener and keeps its flag for
        /// the asserts.
        /// </summary>
        public bool single;
        public void PurchaseSuccess(bool single) { this.single = single; }
    }

    [Fact]
    public void LockAllRestoresTheShippedLocksAndUnlockAllOpensEverything()
    {
        PlayerPrefs.SetInt("coins", 50);
        Start();
        Locks.UnlockAll();
        for (int i = 0; i <= 40; i++) Assert.False(Locks.IsLocked(i));
        for (int i = 0; i < 6; i++) Assert.False(Locks.IsEnvLocked(i));
        Locks.LockAll();
        Assert.True(Locks.IsLocked(13));
        Assert.True(Locks.IsEnvLocked(5));
        // LockAll also deletes the saved coins key.
        Assert.False(PlayerPrefs.HasKey("coins"));
    }

    [Fact]
    public void OffADeviceTheGameRunsAsAnAndroidTablet()
    {
        Locks.device = Device.AndroidPhone;
        Start();
        Assert.Equal(Device.AndroidTablet, Locks.device);
    }
}
