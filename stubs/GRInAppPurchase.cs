// Stand-in for the in-app billing plug-in: no store is reached and nothing is charged. Every
// purchase answers unpaid; only a test's own call to PayNextPurchase makes the next one paid.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

public static class GRInAppPurchase
{
    /// The store's products, filled by the host.
    public static List<string> items = new List<string>();

    public static event System.Action<bool> OnItemPurchased;

    static bool _payNext;

    internal static void PayNextPurchase() { _payNext = true; }

    public static void PurchaseItem(string item)
    {
        bool paid = _payNext;
        _payNext = false;
        OnItemPurchased?.Invoke(paid);
    }
}
