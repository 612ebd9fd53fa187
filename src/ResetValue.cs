/*
 * Wipes every PlayerPrefs key at start, then writes zero back for TimesPlayed and REW, mirroring
 * both in Static_value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetValue : MonoBehaviour
{
    void Start()
    {
        Reset();
        Static_value.TimesPlayed = 0;
        PlayerPrefs.SetInt("TimesPlayed",Static_value.TimesPlayed);
        Static_value.rewWatch = 0;
        PlayerPrefs.SetInt("REW",Static_value.rewWatch);
    }
    
    public void Reset()
    {
        PlayerPrefs.DeleteAll();
    }
}
