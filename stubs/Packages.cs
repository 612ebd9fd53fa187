// Stand-ins for the outside packages the scripts use, each in its own namespace:
// - UnityStandardAssets.CrossPlatformInput: the cross-platform input manager, answering from the
//   engine stand-in's virtual buttons and axes (the on-screen controls' part is the host's).
// - TMPro: TextMeshPro's text and input-validator base types.
// - Pathfinding: the A* package's Seeker and Path. There is no nav graph here: the path runs
//   straight from start to end, and the callback runs at once.
// - com.apptutti.sdk: the ad service, a plain stand-in that plays every video at once. Ads are on
//   and the SDK asks for no exit of its own unless a test says so.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
        public static float GetAxisRaw(string name) => Input.GetAxisRaw(name);
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
    }

    public class Seeker : MonoBehaviour
    {
        public bool IsDone() => true;

        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            var path = new Path { vectorPath = { start, end } };
            callback?.Invoke(path);
            return path;
        }
    }
}

namespace com.apptutti.sdk
{
    public class UserInfo { }

    public class IInitListener
    {
        internal readonly Action<UserInfo> onInit;
        internal readonly Action<string> onLog;

        public IInitListener(Action<UserInfo> onInit, Action<string> onLog) { this.onInit = onInit; this.onLog = onLog; }
    }

    public class IAdsListener
    {
        internal readonly Action onLoad, onReward;

        public IAdsListener(Action onLoad, Action onReward) { this.onLoad = onLoad; this.onReward = onReward; }
    }

    public class ApptuttiSDK
    {
        static ApptuttiSDK instance;

        /// <summary>Set by a test to turn ads off or to have the SDK handle the exit.</summary>
        public bool adsEnabled = true, sdkExit;

        public static ApptuttiSDK GetInstance() => instance ??= new ApptuttiSDK();

        public void Init(IInitListener listener) => listener.onInit(new UserInfo());

        public bool IsAdsEnabled() => adsEnabled;
        public bool ShouldUseSDKExit() => sdkExit;
        public void Exit()
        {
            Debug.Log("SDK: exit");
            Application.Quit();
        }
        public void MoreGame() => Debug.Log("SDK: more games page");
        public void InterstitialAd() => Debug.Log("SDK: interstitial shown");

        public void RewardedVideoAd(IAdsListener listener)
        {
            listener.onLoad();
            listener.onReward();
        }
    }
}
