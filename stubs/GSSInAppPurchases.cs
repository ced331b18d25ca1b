// Stand-in for the in-app billing service: there is no app store here, so it answers unpaid unless a test sets paid.
using System.Collections.Generic;
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string Id);

    void PurchaseFailed(string Id);
}

public class GSSInAppPurchases : MonoBehaviour
{
    public class SKU
    {
        public string ID;
    }

    public SKU[] SKUS;

    public static GSSInAppPurchases instance;

    public static bool paid;

    private readonly List<string> owned = new List<string>();

    private void Awake()
    {
        instance = this;
    }

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        if (!paid)
        {
            listener.PurchaseFailed(id);
            return;
        }

        instance.owned.Add(id);
        listener.PurchaseSuccessful(id);
    }

    public static void restorePurchases(IGSSInAppPurchases listener)
    {
        foreach (string id in instance.owned)
        {
            listener.PurchaseSuccessful(id);
        }
    }
}
