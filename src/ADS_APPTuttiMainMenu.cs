/*
 * Menu button handlers. Exit goes through the SDK's own exit flow when the SDK says to use it, and
 * otherwise quits the application. The more-games handler calls the SDK's MoreGame and logs it.
 */
using com.apptutti.sdk;
using UnityEngine;

public class ADS_APPTuttiMainMenu : MonoBehaviour {
    public void ExitButton () {
        if (ApptuttiSDK.GetInstance().ShouldUseSDKExit())
        {
            ApptuttiSDK.GetInstance().Exit();
        }
        else
        {
            Application.Quit();
        }
    }

    public void ShowMoreGame()
    {
        ApptuttiSDK.GetInstance().MoreGame();
        Debug.Log("MOREGAME");
    }
}
