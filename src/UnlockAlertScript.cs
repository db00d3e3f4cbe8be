/*
 * Setup finds the Locks object by name and reads the offered item's status, coin cost and SKU into
 * private fields. Unlock then acts on those fields, so Setup must run before the first tap. A coin
 * unlock is charged and saved at once. A store unlock waits for the store's answer, which arrives
 * through PurchaseSuccess, PurchaseCancelled or PurchaseFailed.
 */
using UnityEngine;

/// <summary>
/// The pop-up that offers to unlock a locked environment, plane or pack, with coins or through the
/// store. The caller sets what is offered and who opened it, calls Setup, then activates it; Close
/// tells the opener and clears those fields for the next opening.
/// </summary>
[System.Serializable]
public class UnlockAlertScript : MonoBehaviour
{
    public GUIText message;
    public GUITexture buttonUnlock;
    public GUITexture buttonClose;

    /// <summary>
    /// An index of -1 marks no item. Setup chooses in a fixed order: an environment when
    /// environmentSelect is set, then a pack when packIndex &gt;= 0, and otherwise planeIndex.
    /// </summary>
    public int environmentIndex = -1;
    public EnvironmentSelect environmentSelect;
    public int planeIndex = -1;
    public int packIndex = -1;
    public PlaneSelected planeSelected;
    public MissionSelect missionSelect;
    public bool rateAlert = false;

    /// <summary>
    /// Setup fills these fields and Unlock reads them; they are not cleared by Close.
    /// </summary>
    private Locks locks;
    private int status;
    private int cost;
    private string sku;

    /// <summary>
    /// Status 1 is bought with coins, status 2 and every pack in the store; any other status only
    /// names the lock and offers Close.
    /// </summary>
    public virtual void Setup()
    {
        locks = (Locks)GameObject.Find("Locks").GetComponent(typeof(Locks));
        string item;
        if (environmentSelect)
        {
            item = "the " + environmentSelect.environment + " environment";
            status = locks.envLockStatus[environmentIndex];
            cost = locks.envCoinCost[environmentIndex];
            sku = Locks.appleSKUEnvironment[environmentIndex];
        }
        else if (packIndex >= 0)
        {
            item = "this series of planes";
            // cost keeps its earlier value here, but Unlock returns before it reads cost for
            // status 2.
            status = 2;
            sku = Locks.appleSKUPack[packIndex];
        }
        else
        {
            item = "this plane";
            status = locks.planeLockStatus[planeIndex];
            cost = locks.planeCoinCost[planeIndex];
            sku = Locks.appleSKUPlane[planeIndex];
        }

        buttonUnlock.enabled = status == 1 || status == 2;
        if (status == 1)
            message.text = "Unlock " + item + " for " + cost + " coins?\nYou have " + Locks.coins + " coins.";
        else if (status == 2)
            message.text = "Unlock " + item + " in the store?";
        else if (status == 3)
            message.text = "Watch a video to unlock " + item + ".";
        else if (status == 5)
            message.text = "Share on Facebook to unlock " + item + ".";
        else
            message.text = "This is locked.";
    }

    public virtual void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended) continue;
            // A touch that hits both buttons unlocks only. While Unlock is disabled, the touch
            // falls through to the Close test.
            if (buttonUnlock.enabled && buttonUnlock.HitTest(touch.position))
                Unlock();
            else if (buttonClose.HitTest(touch.position))
                Close();
        }
    }

    public virtual void Unlock()
    {
        if (status == 2)
        {
            // The store answers through Locks, which sends PurchaseSuccess, PurchaseCancelled or
            // PurchaseFailed to its notificationListener.
            locks.notificationListener = gameObject;
            locks.appleStoreKitManager.PurchaseProduct(sku);
            return;
        }
        // With cost 300 and 120 coins, this shows "You need 180 more coins." and leaves coins and
        // locks unchanged.
        if (Locks.coins < cost)
        {
            message.text = "You need " + (cost - Locks.coins) + " more coins.";
            return;
        }
        Locks.coins -= cost;
        // The new coin total and the unlock are written together by the single Save below.
        PlayerPrefs.SetInt("coins", Locks.coins);
        if (environmentSelect)
            locks.unlockEnv(environmentIndex);
        else
            locks.unlockPlane(planeIndex);
        PlayerPrefs.Save();
        // Disabling the button stops a second tap from charging again for an item already
        // unlocked.
        buttonUnlock.enabled = false;
        message.text = "Unlocked! You have " + Locks.coins + " coins left.";
    }

    /// <summary>
    /// single only chooses the wording of the message.
    /// </summary>
    public virtual void PurchaseSuccess(bool single)
    {
        PlayerPrefs.Save();
        buttonUnlock.enabled = false;
        message.text = single ? "Purchase successful: unlocked!" : "Purchase successful: the whole series is unlocked!";
    }

    public virtual void PurchaseCancelled(string error)
    {
        message.text = "Purchase cancelled.";
    }

    public virtual void PurchaseFailed(string error)
    {
        message.text = "Purchase failed: " + error;
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
        // Clearing the listener keeps later store answers from reaching this closed alert.
        locks.notificationListener = null;
        if (environmentSelect)
            environmentSelect.OnAlertClose();
        if (planeSelected)
        {
            // The plane screen's locks are refreshed before it gets input back, so a just-bought
            // plane shows as unlocked.
            planeSelected.menuPlaneSelect.RefreshLocks();
            planeSelected.menuPlaneSelect.OnAlertClose();
        }
        if (missionSelect)
            missionSelect.OnAlertClose();
        // Setup checks environmentSelect first, so a leftover value would make the next opening
        // offer the old environment.
        environmentIndex = -1;
        planeIndex = -1;
        packIndex = -1;
        environmentSelect = null;
        planeSelected = null;
        missionSelect = null;
        rateAlert = false;
    }

    public virtual void Main() {}
}
