// Stand-in for the ad network's component on the object tagged Ads: it shows nothing and says
// what it was asked for.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public void ShowBanner() { Debug.Log("[ads] banner asked for"); }
    public void HideBanner() { Debug.Log("[ads] banner hidden"); }
    public void ShowInterstitial() { Debug.Log("[ads] interstitial asked for"); }
}
