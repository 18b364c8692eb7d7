/*
 * Starts survival mode from the menu: it sets the survival flag, clears Revive, saves the player's
 * fighter id, logs analytics and loads the fight scene when the selection is allowed, otherwise
 * shows the pop-up. GotoFightSurvivalContinue reloads the fight scene with EnemyLife reset to 100.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSurvivalMode : MonoBehaviour
{

    public void LoadFightScene()
    {
        PlayerPrefs.SetInt("isSurvivalMode", 1);
        PlayerPrefs.SetInt("Revive", 0);
        PlayerPrefs.SetInt("SelectedFighterSurvival", GameObject.Find("Controller").GetComponent<GameController>().currentFighter);
        AnalyticsManager.instance.SendEvent("Player selection", "Survival-PlayerID" + GameObject.Find("Controller").GetComponent<GameController>().currentFighter, string.Empty, -1);
        AnalyticsManager.instance.SendEvent("Game Mode", "Survival", string.Empty, -1);
        // Same range as the player's card: fightersUnlocked itself only once the championship is won.
        var maxUnlockable = PlayerPrefs.GetInt(Constants.PlayerPrefs.WonChampionship, 0) == 1 ? GameController.instance.fightersUnlocked : GameController.instance.fightersUnlocked - 1;
        // With 5 unlocked and no championship won, ids 1 to 4 pass; once WonChampionship is saved,
        // 5 also passes.
        if (GameController.instance.currentFighter <= maxUnlockable)
        {
            if (UIController.instance.CurrentScene == UIController.Scene.QuickFight)
            {
                if(GameController.instance.fighterIA <= GameController.instance.fightersUnlocked)
                {
                    SceneManager.LoadScene("scene");
                }

                else
                {
                    UIController.instance.PopUp.SetActive(true);
                }
            } else
            {
                // SurvivalLife at 0, which a missing key also reads as, starts a new run: the
                // total is zeroed and life refilled to 100; otherwise the run carries on.
                if (PlayerPrefs.GetInt("SurvivalLife") == 0)
                {
                    PlayerPrefs.SetInt("TotalSurvival", 0);
                    PlayerPrefs.SetInt("SurvivalLife", 100);
                }

                SceneManager.LoadScene("scene");
            }
        }
        else
        {
            UIController.instance.PopUp.SetActive(true);
        }
    }

    public void GotoFightSurvivalContinue()
    {
        PlayerPrefs.SetInt("EnemyLife", 100);
        SceneManager.LoadScene("scene");
    }
}
