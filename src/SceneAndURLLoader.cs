using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    private Pausemenu m_PauseMenu;

    private void Awake()
    {
        // Pausemenu must be on this object or a child, because SceneLoad closes it before loading.
        m_PauseMenu = GetComponentInChildren<Pausemenu>();
    }

    public void SceneLoad (string sceneName)
    {
        m_PauseMenu.Resume();
        SceneManager.LoadScene( sceneName );
    }

    public void LoadURL (string url)
    {
        Application.OpenURL( url );
    }

}
