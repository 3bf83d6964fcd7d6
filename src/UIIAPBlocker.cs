/*
 * Shows the blocker while a purchase runs. PurchaseItem activates it and subscribes to
 * GRInAppPurchase.OnItemPurchased; the handler unsubscribes and hides it, whether or not the
 * purchase succeeded.
 */
using UnityEngine;

/// <summary>
/// Blocks the screen while the store answers a purchase.
/// </summary>
public class UIIAPBlocker : MonoBehaviour
{
    public static UIIAPBlocker instance { get; protected set; }

    public GameObject blocker;

    void Awake()
    {
        // Each Awake overwrites instance, so it holds the last blocker woken.
        instance = this;
    }

    public void PurchaseItem(string item)
    {
        blocker.SetActive(true);
        GRInAppPurchase.OnItemPurchased += OnItemPurchased;
        GRInAppPurchase.PurchaseItem(item);
    }

    void OnItemPurchased(bool success)
    {
        GRInAppPurchase.OnItemPurchased -= OnItemPurchased;
        blocker.SetActive(false);
    }
}
