// Stand-in for the in-app billing plug-in. The store answers unpaid: a purchase asked for never
// calls back. Only a test's own call to purchaseSucceeded reports a paid purchase.
using System;
using UnityEngine;

public class OpenIABTest : MonoBehaviour
{
    public void purchaseRemoveAdds() { Debug.Log("[store] remove ads asked: not paid"); }
}

public static class OpenIABEventManager
{
    // 0 = ads removed.
    public static event Action<int> uiCallBack;

    public static void purchaseSucceeded(int id) { if (uiCallBack != null) uiCallBack(id); }

    internal static void Reset() { uiCallBack = null; }
}
