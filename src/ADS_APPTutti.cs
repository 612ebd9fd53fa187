/*
 * Keeps its GameObject alive across scene loads and initializes the Apptutti SDK, storing the user
 * info passed to the first init callback and logging through the second.
 */
using UnityEngine;
using com.apptutti.sdk;


public class ADS_APPTutti : MonoBehaviour {

    private bool initialized;
    private UserInfo userInfo;

    void Awake() {
        DontDestroyOnLoad(gameObject);

        ApptuttiSDK.GetInstance().Init(new IInitListener((UserInfo userInfo) => {
            this.userInfo = userInfo;
            initialized = true;
        }, Debug.Log));

    }

}
