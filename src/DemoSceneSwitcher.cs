using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Simple scene switcher to more quickly check for memory leaks.
/// </summary>
public class DemoSceneSwitcher : MonoBehaviour
{
    public int numberOfScenes = 3;
    private int _currentScene;
    private static DemoSceneSwitcher instance;

    void Awake()
    {
        // The first switcher is kept across scene loads so the key keeps working in every scene;
        // the copy that its scene brings again destroys itself.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey("return"))
        {
            // GetKey is true every frame the key is held, so holding Enter loads a new scene each
            // frame. With 3 scenes, indices go 1, 2, 0.
            _currentScene = (_currentScene + 1) % numberOfScenes;
            SceneManager.LoadScene(_currentScene);
        }
    }
}
