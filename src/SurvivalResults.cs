/*
 * Chooses which continue buttons the results screen offers and shows an interstitial ad if Adman
 * exists. In survival only btnContinueSurvival can show, and only after a win with SurvivalLife
 * above 0. Outside survival btnContinue shows unless CurrentMode is 0, or CurrentMode is 1 and
 * PlayerLife is 0 or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalResults : MonoBehaviour
{
    public GameObject btnContinue, btnContinueSurvival;

    void Start()
    {        
        var winner = PlayerPrefs.GetInt(Constants.PlayerPrefs.Winner, 0);

        if (winner == 0)
        {
            btnContinueSurvival.SetActive(false);
        }
        if(Adman.instance != null)
        {
            Adman.instance.ShowInterstitial();
        }
        if (PlayerPrefs.GetInt("isSurvivalMode") == 1)
        {
            if (PlayerPrefs.GetInt("SurvivalLife") <= 0 || winner == 0)
            {
                btnContinueSurvival.SetActive(false);
                btnContinue.SetActive(false);
            }
            else
            {
                btnContinueSurvival.SetActive(true);
            }
            btnContinue.SetActive(false);
        }
        else
        {
            btnContinueSurvival.SetActive(false);
            btnContinue.SetActive(true);

            if (PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode) == 1)
            {
                btnContinueSurvival.SetActive(false);
                // LoadFight sets PlayerLife to 1 and a missing key also reads as 1, so the button
                // stays unless PlayerLife was saved as 0 or less.
                if(PlayerPrefs.GetInt("PlayerLife", 1) > 0)
                {
                    btnContinue.SetActive(true);
                }else
                {
                    btnContinue.SetActive(false);
                }
            }
            else if (PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode) == 0)
            {
                btnContinueSurvival.SetActive(false);
                btnContinue.SetActive(false);
            }
        }
        print("FightersUnlocked: " + GameController.instance.fightersUnlocked);
    }
}
