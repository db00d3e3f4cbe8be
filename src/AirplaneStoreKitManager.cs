using UnityEngine;

/// <summary>
/// Asks the app store for purchases and restores; on the Locks object, whose Start hands it the
/// Locks. The store's answers come back through AirplaneStoreKitEventListener.
/// </summary>
[System.Serializable]
public class AirplaneStoreKitManager : MonoBehaviour
{
    public Locks locks;
    // The object that asked for a restore, told RestoreFinished or RestoreFailed.
    public GameObject restoreListener;

    public virtual void ManagerSetLocks(GameObject locksObject)
    {
        locks = (Locks)locksObject.GetComponent(typeof(Locks));
    }

    public virtual void RestorePurchases(GameObject listener)
    {
        restoreListener = listener;
        StoreKit.RestoreCompletedTransactions();
    }

    public virtual void PurchaseProduct(string sku)
    {
        StoreKit.PurchaseProduct(sku);
    }

    public virtual void Main() {}
}
