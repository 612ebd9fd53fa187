// Stand-in for the Unity engine's services: Time, Input, Debug, PlayerPrefs, Application and
// SceneManager. Input is fed by the host (Host.Press, Host.Axis, Host.Key); prefs live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;
        public static float deltaTime => Host.deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get => Host.timeScale; set => Host.timeScale = value; }
    }

    public enum KeyCode { Return, KeypadEnter }

    public static class Input
    {
        public static bool GetKey(string name) => Host.keys.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key == KeyCode.Return ? "return" : "enter");
        public static bool GetButtonDown(string buttonName) => Host.ButtonDown(buttonName);
        /// <summary>
        /// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
        /// not set up in the input manager.
        /// </summary>
        public static float GetAxisRaw(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    /// <summary>Writes to standard error, as a player log.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Quit only raises quitting here and the run goes on, unlike a Unity player, which closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame, every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadScene(string sceneName) => Host.sceneToLoad = new Scene { name = sceneName, buildIndex = -1 };
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = new Scene { name = "", buildIndex = sceneBuildIndex };
        public static Scene GetActiveScene() => Host.activeScene;
    }
}
