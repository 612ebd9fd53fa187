using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    private PauseMenu m_PauseMenu;

    private void Awake()
    {
        // PauseMenu must be on this object or a child, because SceneLoad closes it before loading.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad (string sceneName)
    {
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene( sceneName );
    }

    public void LoadURL (string url)
    {
        Application.OpenURL( url );
    }

}
