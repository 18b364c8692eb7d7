/*
 * Shows whether the last fight was won and, for a win with CurrentMode 1, raises the unlock count
 * and shows unlockedChar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultsUI : MonoBehaviour
{
    private Text m_myText;

    public GameObject unlockedChar;

    void Start()
    {
        m_myText = GetComponent<Text>();

        int winner = PlayerPrefs.GetInt(Constants.PlayerPrefs.Winner,0);

        m_myText.text = winner == 0 ? "You lost!" : "You won!";

        if (winner == 1 && PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode, 0) == 1)
        {
            var lastUnlocked = GameController.instance.fightersUnlocked;
            // At 12 unlocked a win saves WonChampionship instead of raising the count, so the
            // count stays at 12 and the player's card limit reaches 12.
            if(lastUnlocked == 12)
            {
                PlayerPrefs.SetInt(Constants.PlayerPrefs.WonChampionship, 1);
                unlockedChar.SetActive(false);
            }
            else
            {                
                GameController.instance.fightersUnlocked++;
                unlockedChar.SetActive(true);
            }
        } else
        {
            unlockedChar.SetActive(false);
        }
    }

    void Update()
    {
    }
}
