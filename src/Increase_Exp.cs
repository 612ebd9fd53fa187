/*
 * Each frame, once either team score in the Canvas UIManager is exactly 3, adds 10 experience,
 * saves it under ScoreGame and zeroes both scores.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Increase_Exp : MonoBehaviour
{
    private UIManager uimanager;

    void Start()
    {
        uimanager = GameObject.Find("Canvas").GetComponent<UIManager>();
    }

    void Update()
    {
        if (uimanager.scoreBeta == 3 || uimanager.scoreAlfa == 3) {
            IncreaseExp();
        }
    }

    public void IncreaseExp()
    {
        Static_value.valueExp += 10;
        PlayerPrefs.SetInt("ScoreGame", Static_value.valueExp);
        // Zeroing both scores stops Update from granting experience again on the next frame.
        uimanager.scoreBeta = 0;
        uimanager.scoreAlfa = 0;
    }
}
