using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_Maps : MonoBehaviour
{
    /// <summary>
    /// Groups are pages of map buttons. The ChangeGroupTo and BackTo methods only hide the current
    /// page and show its neighbour, so they assume only the current page is active. Calling one out
    /// of order leaves two pages visible.
    /// </summary>
    public GameObject Group1;

    public GameObject Group2;

    public GameObject Group3;

    public GameObject Group4;

    /// <summary>
    /// Each map loader stops the BG_Sound track before loading. Pausemenu's menu methods restart it
    /// on the way back.
    /// </summary>
    public void Map1()
    {
        // Stops game music and loads the scene "map1".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map1");
    }
    public void Map2()
    {
        // Stops game music and loads the scene "map2".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map2");
    }
    public void Map3()
    {
        // Stops game music and loads the scene "map3".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map3");
    }
    public void Map4()
    {
        // Stops game music and loads the scene "map4".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map4");
    }
    public void Map5()
    {
        // Stops game music and loads the scene "map5".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map5");
    }
    public void ChangeGroupTo2()
    {
        Group1.SetActive(false);
        Group2.SetActive(true);
    }
    public void ChangeGroupTo3()
    {
        Group2.SetActive(false);
        Group3.SetActive(true);
    }
    /// <summary>
    /// Group4 is the last page: it has a back method but no forward one.
    /// </summary>
    public void ChangeGroupTo4()
    {
        Group3.SetActive(false);
        Group4.SetActive(true);
    }
    /// <summary>
    /// Only this method leaves the scene. BackTo1–3 just switch pages and don't touch the music.
    /// </summary>
    public void BackTo()
    {
        SceneManager.LoadScene("Main_Menu2");
    }
    public void BackTo1()
    {
        Group2.SetActive(false);
        Group1.SetActive(true);
    }
    public void BackTo2()
    {
        Group3.SetActive(false);
        Group2.SetActive(true);
    }
    public void BackTo3()
    {
        Group4.SetActive(false);
        Group3.SetActive(true);
    }
    /// <summary>
    /// This loads "chest123", not a numbered map, but it still stops the music like the others.
    /// </summary>
    public void MapBase()
    {
        // Stops game music and loads the scene "chest123".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("chest123");
    }

    public void Map6()
    {
        // Stops game music and loads the scene "map6".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map6");
    }
    public void Map7()
    {
        // Stops game music and loads the scene "map7".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map7");
    }
    public void Map8()
    {
        // Stops game music and loads the scene "map8".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map8");
    }
    public void Map9()
    {
        // Stops game music and loads the scene "map9".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map9");
    }
    public void Map10()
    {
        // Stops game music and loads the scene "map10".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map10");
    }
    public void Map11()
    {
        // Stops game music and loads the scene "map11".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map11");
    }
    public void Map12()
    {
        // Stops game music and loads the scene "map12".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map12");
    }
    public void Map13()
    {
        // Stops game music and loads the scene "map13".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map13");
    }
    public void Map14()
    {
        // Stops game music and loads the scene "map14".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map14");
    }
    public void Map15()
    {
        // Stops game music and loads the scene "map15".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map15");
    }
}
