// Stand-in for the billing plug-in's store: it initialises and takes a purchase of an item id. It
// answers unpaid (no purchase) unless a test's own call sets `pays`; nothing else sets it.
using System;
using UnityEngine;

public static class BillingStore
{
    public static bool initialized;
    public static bool pays;

    public static void Initialize()
    {
        Debug.Log("[Billing] store initialised");
        initialized = true;
    }

    public static void Buy(string itemId, Action<string> onPurchased)
    {
        if (!initialized)
        {
            Debug.LogError("[Billing] store not initialised: " + itemId);
        }
        else if (!pays)
        {
            Debug.Log("[Billing] purchase of " + itemId + " not paid");
        }
        else
        {
            Debug.Log("[Billing] purchased " + itemId);
            onPurchased(itemId);
        }
    }
}
