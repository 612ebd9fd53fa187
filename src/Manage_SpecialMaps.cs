using UnityEngine;
using UnityEngine.SceneManagement;

public class Manage_SpecialMaps : MonoBehaviour
{
    /// <summary>
    /// maps and backMap each need at least eight entries. Index i in both arrays is unlocked
    /// together.
    /// </summary>
    public GameObject[] maps;
    public GameObject[] backMap;
    // Use this for initialization
    void Start()
    {
        //These "ifs" represent passing the player values map
        if (Static_value.valueExp >= 160)
        {
            maps[0].SetActive(true);
            backMap[0].SetActive(false);
        }
        // The checks are independent and the thresholds ascend. Exp 420 unlocks indices 0–3 (160,
        // 250, 350, 420). Nothing here relocks a map. Below 160, both arrays stay as the scene set
        // them.
        if (Static_value.valueExp >= 250)
        {
            maps[1].SetActive(true);
            backMap[1].SetActive(false);
        }
        if (Static_value.valueExp >= 350)
        {
            maps[2].SetActive(true);
            backMap[2].SetActive(false);
        }
        if (Static_value.valueExp >= 420)
        {
            maps[3].SetActive(true);
            backMap[3].SetActive(false);
        }
        if (Static_value.valueExp >= 520)
        {
            maps[4].SetActive(true);
            backMap[4].SetActive(false);
        }
        if (Static_value.valueExp >= 590)
        {
            maps[5].SetActive(true);
            backMap[5].SetActive(false);
        }
        if (Static_value.valueExp >= 690)
        {
            maps[6].SetActive(true);
            backMap[6].SetActive(false);
        }
        if (Static_value.valueExp >= 800)
        {
            maps[7].SetActive(true);
            backMap[7].SetActive(false);
        }
    }

    /// <summary>
    /// The button numbers don't follow the scene numbers: S2 loads map4S, S3 map2S, S4 map5S, S5
    /// map3S. Each method stops the BG_Sound track before loading, and Pausemenu calls Play again
    /// when returning to a menu.
    /// </summary>
    public void S1()
    {
        // Stops game music and loads the scene "map1S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map1S");
    }
    public void S2()
    {
        // Stops game music and loads the scene "map4S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map4S");
    }
    public void S3()
    {
        // Stops game music and loads the scene "map2S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map2S");
    }
    public void S4()
    {
        // Stops game music and loads the scene "map5S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map5S");
    }
    public void S5()
    {
        // Stops game music and loads the scene "map3S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map3S");
    }
    public void S6()
    {
        // Stops game music and loads the scene "map6S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map6S");
    }
    public void S7()
    {
        // Stops game music and loads the scene "map7S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map7S");
    }
    public void S8()
    {
        // Stops game music and loads the scene "map8S".
        BG_Sound.Instance.gameObject.GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("map8S");
    }
}
