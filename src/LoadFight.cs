/*
 * Starts a quick fight or championship fight from the menu after checking the selected ids against
 * the unlock count, otherwise shows the UIController pop-up. It clears the survival flag and sets
 * PlayerLife to 1 before any check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadFight : MonoBehaviour
{
    public void LoadFightScene(bool results)
    {
        PlayerPrefs.SetInt("isSurvivalMode", 0);
        PlayerPrefs.SetInt("PlayerLife", 1);
        // With results false, the current menu choices are saved from the Controller object and
        // the player's id is logged before loading.
        if (!results)
        {
            PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, GameObject.Find("Controller").GetComponent<GameController>().currentFighter);
            PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, GameObject.Find("Controller").GetComponent<GameController>().fighterIA);
            AnalyticsManager.instance.SendEvent("Player selection", "QuickFight-PlayerID" + GameObject.Find("Controller").GetComponent<GameController>().currentFighter, string.Empty, -1);
        }

        // Strictly below the unlock count: with 5 unlocked, player ids 1 to 4 pass.
        if (GameController.instance.currentFighter < GameController.instance.fightersUnlocked)
        {
            if(UIController.instance.CurrentScene == UIController.Scene.QuickFight)
            {
                // The AI may be the highest unlocked id itself.
                if (GameController.instance.fighterIA  <= GameController.instance.fightersUnlocked)
                {
                    AnalyticsManager.instance.SendEvent("Game Mode", "QuickFight", string.Empty, -1);
                    SceneManager.LoadScene("scene");
                }
                else
                {
                    UIController.instance.PopUp.SetActive(true);
                }
            } else
            {
                AnalyticsManager.instance.SendEvent("Game Mode", "Championship", string.Empty, -1);
                SceneManager.LoadScene("scene");
            }
        }
        else
        {
            UIController.instance.PopUp.SetActive(true);
        }

    }

    
}
