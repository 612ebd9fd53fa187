/*
 * Drives the main menu's ad buttons and experience label. On Start it loads the saved counters
 * from PlayerPrefs into Static_value, and it writes them back whenever they change. Rewarded ads
 * add 30 experience through IncreaseGolds, which updates both the label and the saved score. Every
 * frame, Update polls the shared counters to swap the rewarded button for an empty placeholder
 * after five rewarded views, or whenever ads are disabled. After five plays it resets the
 * counters.
 */
using UnityEngine;
using com.apptutti.sdk;
using UnityEngine.UI;

public class ADS_APPTutti_MainMenu2 : MonoBehaviour {

    private bool initialized;
    private bool adsEnabled;
    private UserInfo userInfo;
    public Text goldText;
    public GameObject rewButton;
    public GameObject emptyButton;

    private void Start () {
        // GetInt without a default returns 0 for a key that was never saved, so a fresh install
        // starts with zero rewarded views.
        Static_value.rewWatch = PlayerPrefs.GetInt("REW");
        Static_value.TimesPlayed = PlayerPrefs.GetInt("TimesPlayed", 0);
        Static_value.valueExp = PlayerPrefs.GetInt("ScoreGame", 0);

        goldText.text = "经验值: " + Static_value.valueExp;

        AfterInitialized();
    }

    private void Update () {
        // Exactly 5 rewarded views hides the rewarded button and shows the placeholder.
        if (Static_value.rewWatch == 5) {
            rewButton.SetActive(false);
            emptyButton.SetActive(true);
        }

        // After five plays, both the play counter and the rewarded-view counter go back to 0 and
        // are saved, so the rewarded button comes back if ads are enabled.
        if (Static_value.TimesPlayed == 5) {
            Static_value.TimesPlayed = 0;
            PlayerPrefs.SetInt("TimesPlayed", Static_value.TimesPlayed);
            Static_value.rewWatch = 0;
            PlayerPrefs.SetInt("REW", Static_value.rewWatch);

            if (adsEnabled) {
                rewButton.SetActive(true);
                emptyButton.SetActive(false);
            }
        }

        // This runs after the reset block, so disabled ads take precedence and keep the
        // placeholder visible even on the frame that reset the counters.
        if (adsEnabled == false) {
            rewButton.SetActive(false);
            emptyButton.SetActive(true);
        }
    }

    private void AfterInitialized () {
        // The flag is read once from Start, so this component doesn't see later changes in the
        // SDK.
        adsEnabled = ApptuttiSDK.GetInstance().IsAdsEnabled();
    }


    public void InterstitialAd () {
        if (adsEnabled) {
            Debug.Log("InterstialSHOW");
            ApptuttiSDK.GetInstance().InterstitialAd();
        }
    }

    public void RewVideoAd () {
        if (adsEnabled) {
            // The first callback only logs and the second grants 30 experience. The view counter
            // below goes up when the ad is requested, not when the reward callback runs.
            ApptuttiSDK.GetInstance().RewardedVideoAd(new IAdsListener(() => {
                Debug.Log("onAdsLoad");
            }, () =>
            {
                IncreaseGolds(30, "");
            }));
            Static_value.rewWatch++;
            PlayerPrefs.SetInt("REW", Static_value.rewWatch);
        }
    }

    public void VideoAd() {
        // Static_value.videoAds caps this at two requests, and this method never saves it to
        // PlayerPrefs.
        if (adsEnabled && Static_value.videoAds < 2) {
            ApptuttiSDK.GetInstance().RewardedVideoAd(new IAdsListener(() => {
                Debug.Log("onAdsLoad");
            }, () => {
                IncreaseGolds(0, "");
            }));
           
            Static_value.videoAds++;
        }
    }


    private void IncreaseGolds (int num, string reason) {
        // Example: valueExp 120 plus a reward of 30 gives 150, which goes to the label and is
        // saved under ScoreGame.
        Static_value.valueExp += num;
        goldText.text = "经验值: " + Static_value.valueExp;
        PlayerPrefs.SetInt("ScoreGame", Static_value.valueExp);
    }
}
