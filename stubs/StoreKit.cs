// Stand-in for the app store's billing service. It answers as the store does for a player who pays
// nothing: a purchase is refused (failed, with a message) and a restore finishes with nothing
// restored. Only a test's own call to AnswerPaid makes it answer paid: then a purchase succeeds and a
// restore returns the SKUs bought. No setting or saved file changes this.
using System;
using System.Collections.Generic;

public static class StoreKit
{
    public static event Action<string> purchaseSuccessfulEvent;
    public static event Action<string> purchaseCancelledEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<List<string>> restoreTransactionsFinishedEvent;
    public static event Action<string> restoreTransactionsFailedEvent;

    private static bool paid;
    private static readonly List<string> bought = new List<string>();
    // When a test sets it, restores fail with this error.
    public static string restoreError;

    public static void AnswerPaid() { paid = true; }

    public static void Reset()
    {
        paid = false;
        bought.Clear();
        restoreError = null;
        purchaseSuccessfulEvent = purchaseCancelledEvent = purchaseFailedEvent = restoreTransactionsFailedEvent = null;
        restoreTransactionsFinishedEvent = null;
    }

    public static void PurchaseProduct(string sku)
    {
        if (!paid)
        {
            purchaseFailedEvent?.Invoke("The store refused the payment for " + sku + ".");
            return;
        }
        bought.Add(sku);
        purchaseSuccessfulEvent?.Invoke(sku);
    }

    public static void RestoreCompletedTransactions()
    {
        if (restoreError != null) restoreTransactionsFailedEvent?.Invoke(restoreError);
        else restoreTransactionsFinishedEvent?.Invoke(new List<string>(bought));
    }
}
