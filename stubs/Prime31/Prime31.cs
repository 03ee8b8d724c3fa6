// Stand-in for the Prime31 plug-ins (AdMob for Android, Google Play in-app billing). No ad ever loads, and the billing
// service answers unpaid: an inventory holds no purchase. Only a test's own call reports a purchase or a failure.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class AdMobAndroid
    {
        public static void requestInterstital(string adUnitId) { Debug.Log("AdMob: interstitial " + adUnitId + " requested, none loads"); }
        public static bool isInterstitalReady() { return false; }
        public static void displayInterstital() { Debug.Log("AdMob: no interstitial to display"); }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            var items = new List<string>();
            foreach (object o in (System.Collections.IEnumerable)obj) items.Add(o.ToString());
            Debug.Log("[" + string.Join(", ", items) + "]");
        }
    }
}

public class GooglePurchase
{
    public string productId;
    public override string ToString() { return "GooglePurchase " + productId; }
}

public class GoogleSkuInfo
{
    public string productId;
    public override string ToString() { return "GoogleSkuInfo " + productId; }
}

public static class GoogleIAB
{
    public static void init(string publicKey) { Debug.Log("GoogleIAB: billing started"); }
    /// <summary>
    /// Answers synchronously, inside this call, with every requested SKU and no purchase, so
    /// handlers must be attached first; Google Play billing answers later through the manager's
    /// events.
    /// </summary>
    public static void queryInventory(string[] skus)
    {
        var infos = new List<GoogleSkuInfo>();
        foreach (string s in skus) infos.Add(new GoogleSkuInfo { productId = s });
        GoogleIABManager.inventory(new List<GooglePurchase>(), infos);
    }
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;

    internal static void inventory(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
    internal static void Reset() { purchaseSucceededEvent = null; purchaseFailedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null; }

    // What the billing service reports; called by a test alone.
    public static void purchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
    public static void purchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
    public static void queryInventoryFailed(string error) { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error); }
}
