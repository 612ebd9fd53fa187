/*
 * Keeps a static reference to itself on Awake and writes an experience label such as "EXP: 40" to
 * a TextMesh Pro text when ScoreGame is called.
 */
using TMPro;
using UnityEngine;

public class UIManagerX : MonoBehaviour
{
    
    public static UIManagerX Instance1
    {
        get
        {
            if (_instance1 == null)
            {
                Debug.LogError("UIManger is null");
            }
            return _instance1;
        }

    }

    private static UIManagerX _instance1;
    public TMP_Text ScoreOfGame;
  
    
    private void Awake()
    {
        _instance1 = this;

    }
    public void ScoreGame(int Score)
    {
        ScoreOfGame.text = "EXP: " + Score;
           
    }
    
}
