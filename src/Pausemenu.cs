using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// LoadMenu, Maps and MapsSpecial reset timeScale after calling LoadScene. The load finishes later
/// in the frame, and timeScale is global, so without the reset the next scene would start frozen.
/// </summary>
public class Pausemenu : MonoBehaviour
{

    /// <summary>
    /// Static, so it is shared by every instance and kept across scene loads. Pause sets it; Resume,
    /// LoadMenu, Maps and MapsSpecial clear it.
    /// </summary>
    public static bool GameIsPaused = false;

    // Reference to the pause menu.
    public GameObject pauseMenu;

    // Reference to the pause button.
    public GameObject buttonpause;

    /// <summary>
    /// Update still runs while timeScale is 0, which lets the same button resume the game.
    /// </summary>
    void Update()
    {
        // If you press the "Pause_Menu" button, the pause or resume method is called.
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause_Menu"))
        {
            // Pause is private and reached only through this toggle. Resume is public so a menu
            // button can call it too.
            if (GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    /// <summary>
    /// Resume the time and enable some game objects.
    /// </summary>
    public void Resume()
    {
        // Disables the pause menu.
        pauseMenu.SetActive(false);

        // Enables the pause button.
        buttonpause.SetActive(true);

        // Resume the game.
        Time.timeScale = 1f;

        // It returns that the game isn't paused.
        GameIsPaused = false;
    }

    /// <summary>
    /// Pause the time and disable some game objects.
    /// </summary>
    void Pause()
    {
        // Disables the pause button.
        buttonpause.SetActive(false);

        // Enables the pause menu.
        pauseMenu.SetActive(true);

        // Pause the game.
        Time.timeScale = 0f;

        // Returns that the game is paused.
        GameIsPaused = true;
    }

    /// <summary>
    /// Loads the Main Menu.
    /// </summary>
    public void LoadMenu()
    {
        // Enables the background music.
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Play();

        // Loads the main menu scene.
        SceneManager.LoadScene("Main_Menu2");

        // Resume the game.
        Time.timeScale = 1f;

        // It returns that the game isn't paused.
        GameIsPaused = false;
    }

    /// <summary>
    /// Loads the free maps menu.
    /// </summary>
    public void Maps()
    {
        // Enables the background music.
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Play();

        // Loads the free maps scene.
        SceneManager.LoadScene("Menu_Maps");

        // Resume the game.
        Time.timeScale = 1f;

        // It returns that the game isn't paused.
        GameIsPaused = false;
    }

    /// <summary>
    /// Loads the special maps menu.
    /// </summary>
    public void MapsSpecial()
    {
        // Enables the background music.
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Play();

        // Loads the special maps scene.
        SceneManager.LoadScene("Menu_MapsSpecial");

        // Resume the game.
        Time.timeScale = 1f;

        // It returns that the game isn't paused.
        GameIsPaused = false;
    }



}
