using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Passes the app store's answers on to Locks, and a restore's end to the object that asked for it.
/// </summary>
[System.Serializable]
public class AirplaneStoreKitEventListener : MonoBehaviour
{
    public Locks locks;

    public virtual void OnEnable()
    {
        StoreKit.purchaseSuccessfulEvent += purchaseSuccessful;
        StoreKit.purchaseCancelledEvent += purchaseCancelled;
        StoreKit.purchaseFailedEvent += purchaseFailed;
        StoreKit.restoreTransactionsFinishedEvent += restoreTransactionsFinished;
        StoreKit.restoreTransactionsFailedEvent += restoreTransactionsFailed;
    }

    public virtual void OnDisable()
    {
        StoreKit.purchaseSuccessfulEvent -= purchaseSuccessful;
        StoreKit.purchaseCancelledEvent -= purchaseCancelled;
        StoreKit.purchaseFailedEvent -= purchaseFailed;
        StoreKit.restoreTransactionsFinishedEvent -= restoreTransactionsFinished;
        StoreKit.restoreTransactionsFailedEvent -= restoreTransactionsFailed;
    }

    public virtual void EventListenerSetLocks(GameObject locksObject)
    {
        locks = (Locks)locksObject.GetComponent(typeof(Locks));
    }

    public virtual void purchaseSuccessful(string sku)
    {
        locks.PurchaseSuccessful(sku);
    }

    public virtual void purchaseCancelled(string error)
    {
        locks.PurchaseCancelled(error);
    }

    public virtual void purchaseFailed(string error)
    {
        locks.PurchaseFailed(error);
    }

    // Each restored SKU unlocks as a purchase would, then the object that asked is told.
    public virtual void restoreTransactionsFinished(List<string> skus)
    {
        foreach (string sku in skus)
            locks.PurchaseSuccessful(sku);
        locks.appleStoreKitManager.restoreListener.SendMessage("RestoreFinished");
    }

    public virtual void restoreTransactionsFailed(string error)
    {
        Debug.Log("Restore failed: " + error);
        locks.appleStoreKitManager.restoreListener.SendMessage("RestoreFailed");
    }

    public virtual void Main() {}
}
