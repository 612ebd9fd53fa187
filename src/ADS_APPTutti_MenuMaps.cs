/*
 * Shows an SDK interstitial on request, but only if the SDK reported ads enabled when this
 * component started. The flag is read once in Start and is not refreshed.
 */
using UnityEngine;
using com.apptutti.sdk;

public class ADS_APPTutti_MenuMaps : MonoBehaviour {

    private bool adsEnabled;

    private void Start () {
        AfterInitialized();
    }

    private void AfterInitialized () {
        adsEnabled = ApptuttiSDK.GetInstance().IsAdsEnabled();
    }


    public void InterstitialAd () {
        if (adsEnabled) {
            Debug.Log("InterstialSHOW");
            ApptuttiSDK.GetInstance().InterstitialAd();
        }
    }
}
