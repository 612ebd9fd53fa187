/*
 * Holds two players' UI: gem counters, shop selection markers, health icons and an end-of-match
 * pause menu. Awake stores the instance that other scripts reach through Instance; Start takes the
 * Shop and Shop1 components from the object named shop and, in four-player mode, shows extra
 * labels, hiding one after a second. When either score method gets 3, it hides that side's shop
 * and coin text, adds 10 to the experience value, counts a play, saves both to PlayerPrefs, and a
 * second later shows the pause menu with time frozen.
 */
using System.Collections.Generic;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance
    {
        get
        {
            // Logs an error when no instance has woken yet, but still returns null.
            if (_instance == null)
            {
                Debug.LogError("UIManger is null");
            }
            return _instance;
        }

    }

    private static UIManager _instance;
    public Text playerGemCount;
    public Text playerGemCountB;
    public Image[] healthBar;
    public Image[] healthBar2;
    public GameObject TextCoin;
    public GameObject TextCoin2;
    public GameObject PlayerText4;
    public GameObject NumberBeta1;
    public GameObject NumberAlfa1;
    Shop shop;
    Shop1 shop1;
    public GameObject PauseMenu;


    public int scoreAlfa;
    public int scoreBeta;
    public Image selectionImg;
    public Image selectionImg1;


    private void Awake()
    {
        // A later UIManager's Awake overwrites this, so Instance returns the last one to wake.
        _instance = this;

    }

    void Start()
    {
        shop = GameObject.Find("shop").GetComponent<Shop>();
        shop1 = GameObject.Find("shop").GetComponent<Shop1>();
        if (Static_value.Is4PlayerActive == true)
        {
            PlayerText4.SetActive(true);
            NumberAlfa1.SetActive(true);
            NumberBeta1.SetActive(true);
            StartCoroutine(PlayerText4Routine());

        }

    }
    IEnumerator PlayerText4Routine()
    {

        yield return new WaitForSeconds(1f);
        PlayerText4.SetActive(false);

    }

    public void UpdateScore(int playerscore)
    {
        if (playerscore == 3)
        {

            shop.shopPanel.SetActive(false);
            TextCoin.SetActive(false);
            scoreBeta = 3;

            Static_value.valueExp = Static_value.valueExp + 10;

            PlayerPrefs.SetInt("ScoreGame", Static_value.valueExp);

            Static_value.TimesPlayed++;
            PlayerPrefs.SetInt("TimesPlayed", Static_value.TimesPlayed);

            StartCoroutine(DisplayPauseMenu());

        }
    }
    public void UpdateScoreAlfa(int playeralfascore)
    {
        if (playeralfascore == 3)
        {

            shop1.shopPanelb.SetActive(false);
            TextCoin2.SetActive(false);
            scoreAlfa = 3;

            Static_value.valueExp = Static_value.valueExp + 10;

            PlayerPrefs.SetInt("ScoreGame", Static_value.valueExp);


            Static_value.TimesPlayed++;
            PlayerPrefs.SetInt("TimesPlayed", Static_value.TimesPlayed);



            StartCoroutine(DisplayPauseMenu());
        }
    }

    IEnumerator DisplayPauseMenu()
    {
        // timeScale is set only after this delay; while it is 0, any scaled WaitForSeconds stops
        // advancing.
        yield return new WaitForSeconds(1f);
        PauseMenu.SetActive(true);
        Time.timeScale = 0;


    }




    public void OpenShop(int gemCount)
    {
        playerGemCount.text = "x" + gemCount;
        TextCoin.SetActive(true);
    }

    public void OpenShop1(int gemCount)
    {
        playerGemCountB.text = gemCount + "x";
        TextCoin2.SetActive(true);
    }

    public void UpdateShopSelection(int yPos)
    {
        selectionImg.rectTransform.anchoredPosition = new Vector2(selectionImg.rectTransform.anchoredPosition.x, yPos);
    }
    public void UpdateShopSelectionB(int yPos)
    {
        selectionImg1.rectTransform.anchoredPosition = new Vector2(selectionImg1.rectTransform.anchoredPosition.x, yPos);
    }

   
    public void UpdateLives(int LivesRemaining)
    {
        // Enables the icons below LivesRemaining and hides the one at that index; icons above it
        // keep their state. With 2 lives, icons 0 and 1 show and icon 2 hides, so LivesRemaining
        // must be below the array length.
        for (int i = 0; i <= LivesRemaining; i++)
        {
            if (i == LivesRemaining)
            {
                healthBar[i].enabled = false;      
            }
            else
            {
                healthBar[i].enabled = true;
            }
        }
    }
    public void UpdateLives2(int LivesRemaining)
    {
        for (int i = 0; i <= LivesRemaining; i++)
        {
            if (i == LivesRemaining)
            {
                healthBar2[i].enabled = false;
            }
            else
            {
                healthBar2[i].enabled = true;
            }
        }
    }
}
