/*
 * Singleton that owns the menu selection state: the player's fighter id, the AI fighter id, the
 * environment id and the unlock count, each mirrored in PlayerPrefs. Menu buttons step these ids
 * within one-based wrapping ranges, save them and raise OnDataChange with the changed key so
 * subscribed views refresh. Awake must run before other scripts read instance.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public delegate void onDataChange(string key);

    public static GameController instance;
    public const int MAX_FIGHTERS = 16;
    public const int MAX_ENVIROMENTS = 7;

    public event onDataChange OnDataChange;

    public int currentFighter;

    /// <summary>
    /// Read and written straight through PlayerPrefs, so it persists between sessions; a missing
    /// key reads as 2.
    /// </summary>
    public int fightersUnlocked {
        get {
            return PlayerPrefs.GetInt(Constants.PlayerPrefs.FightersUnlocked, 2);
        }
        set {
            // Capped at MAX_FIGHTERS, so further unlocks keep every id within the boxer list.
            PlayerPrefs.SetInt(Constants.PlayerPrefs.FightersUnlocked, value > MAX_FIGHTERS ? MAX_FIGHTERS : value);
        }
    }
    public int enviroment;

    public int fighterIA;

    public bool CleanStart = false;

    public GameObject player;

    void Awake()
    {
        // Clearing PlayerPrefs before Init makes the first-launch branch run again.
        if(CleanStart)
        {
            PlayerPrefs.DeleteAll();
        }
        instance = this;
        Init();
    }

    private void Init()
    {
        // FirstTime defaults to 1, so this runs only when the key is absent or was reset; it seeds
        // player id 1, environment 1 and AI id 2.
        if(PlayerPrefs.GetInt(Constants.PlayerPrefs.FirstTime, 1) == 1)
        {
            PlayerPrefs.SetInt(Constants.PlayerPrefs.FirstTime, 0);
            PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, 1);
            PlayerPrefs.SetInt(Constants.PlayerPrefs.Enviroment, 1);
            PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, 2);
        }

        currentFighter = PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentFighter, 1);
        enviroment = PlayerPrefs.GetInt(Constants.PlayerPrefs.Enviroment, 1);
        fighterIA = PlayerPrefs.GetInt(Constants.PlayerPrefs.IA, 1);
    }

    /// <summary>
    /// Steps the player's or AI's one-based id and wraps it: with MAX_FIGHTERS 16, next from 16
    /// gives 1 and previous from 1 gives 16.
    /// </summary>
    private void ChangeFighter(bool _isIA, bool _next)
    {
        var fighter = _isIA ? fighterIA : currentFighter;

        if (_next)
        {
            fighter++;
            fighter = fighter > MAX_FIGHTERS ? 1 : fighter;
        }
        else
        {
            fighter--;
            fighter = fighter < 1 ? MAX_FIGHTERS : fighter;
        }
        if(_isIA)
        {
            fighterIA = fighter;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, fighter);
            if(OnDataChange != null)
            {
                OnDataChange(Constants.PlayerPrefs.IA);
            }
        }
        else
        {
            currentFighter = fighter;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, fighter);
            OnDataChange(Constants.PlayerPrefs.CurrentFighter);
        }

        // Lets an UnlockByVideo object in the scene, if any, refresh its text after each fighter
        // change.
        if(FindObjectOfType<UnlockByVideo>())
        {
            FindObjectOfType<UnlockByVideo>().ChangeText();
        }
    }

    public void nextFighter(bool _isIA)
    {
        ChangeFighter(_isIA, true);
    }

    public void previousFighter(bool _isIA)
    {
        ChangeFighter(_isIA, false);
    }

    /// <summary>
    /// Same wrap as ChangeFighter over 1 to MAX_ENVIROMENTS: next from 7 gives 1.
    /// </summary>
    public void ChangeEnviroment(bool _next)
    {
        if (_next)
        {
            enviroment++;
            enviroment = enviroment > MAX_ENVIROMENTS ? 1 : enviroment;
        }
        else
        {
            enviroment--;
            enviroment = enviroment < 1 ? MAX_ENVIROMENTS : enviroment;
        }
        PlayerPrefs.SetInt(Constants.PlayerPrefs.Enviroment, enviroment);
        OnDataChange(Constants.PlayerPrefs.Enviroment);
    }

    /// <summary>
    /// Goes through the property setter, so the count stops at MAX_FIGHTERS.
    /// </summary>
    public void AddCharacterUnlocked()
    {
        fightersUnlocked++;        
        OnDataChange(Constants.PlayerPrefs.FightersUnlocked);        
    }

    /// <summary>
    /// The opponent becomes the highest unlocked id and the player is reset to 1 unless below it;
    /// with 5 unlocked, AI becomes 5 and a player on 5 or 6 returns to 1.
    /// </summary>
    public void SetChampionshipBoxers()
    {
        fighterIA = fightersUnlocked;
        PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, fighterIA);
        if (OnDataChange != null)
        {
            OnDataChange(Constants.PlayerPrefs.IA);
        }
        if (currentFighter >= fightersUnlocked)
        {
            currentFighter = 1;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, currentFighter);
            if (OnDataChange != null)
            {
                OnDataChange(Constants.PlayerPrefs.CurrentFighter);
            }
        }
    }

    public void SetQuickFightBoxers()
    {        
        if (currentFighter >= fightersUnlocked)
        {
            currentFighter = 1;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, currentFighter);
            if (OnDataChange != null)
            {
                OnDataChange(Constants.PlayerPrefs.CurrentFighter);
            }
        }
        // The AI may sit on the highest unlocked id itself; one above it falls back to 2.
        if (fighterIA > fightersUnlocked)
        {
            fighterIA = 2;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, fighterIA);
            if (OnDataChange != null)
            {
                OnDataChange(Constants.PlayerPrefs.IA);
            }
        }
    }
}
