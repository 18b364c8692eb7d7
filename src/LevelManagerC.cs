/*
 * Fight-scene HUD hooks: on enable it has CharacterSelector dress both boxers, and its public
 * methods let fight logic update the timer text and the health and stamina bars and pause or
 * resume time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManagerC : MonoBehaviour {

    public Text Timer;
    public Image PlayerHP, PlayerST, IAHP, IAST;

    void OnEnable()
    {
        GameObject.Find("CharacterSelector").GetComponent<CharacterSelector>().LoadCharacter();
    }
	
    public void UpdateTimer(int _time)
    {
        Timer.text = _time.ToString();
    }

    public void UpdateHP_P(int _hp)
    {
        // Values are on a 0-100 scale, so 50 fills half the bar.
        PlayerHP.fillAmount = _hp / 100f;
    }

    public void UpdateHP_IA(int _hp)
    {
        IAHP.fillAmount = _hp / 100f;
    }

    public void UpdateST_P(int _st)
    {
        PlayerST.fillAmount = _st / 100f;
    }

    public void UpdateST_IA(int _st)
    {
        IAST.fillAmount = _st / 100f;
    }

    public void UnpauseTime()
    {
        Time.timeScale = 1f;
    }

    public void PauseTime()
    {
        Time.timeScale = 0f;
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene("menu");
    }
}
