using UnityEngine;

/// <summary>
/// Switches the menu between the quick fight and championship screens and keeps the choice under
/// Constants.PlayerPrefs.CurrentMode, so the fight scene knows the mode.
/// </summary>
public class UIController : MonoBehaviour
{
    public delegate void onShowScene(Scene sceneToShow);

    public enum Scene
    {
        QuickFight = 0,
        Championship = 1
    }

    public static UIController instance;

    public event onShowScene OnShowScene;

    public Scene CurrentScene;

    public GameObject PopUp;

    void Awake()
    {
        instance = this;
        CurrentScene = (Scene)PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode, 0);
    }

    public void ShowScene(int scene)
    {
        CurrentScene = (Scene)scene;
        PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentMode, scene);
        if (CurrentScene == Scene.Championship)
        {
            GameController.instance.SetChampionshipBoxers();
        }
        else
        {
            GameController.instance.SetQuickFightBoxers();
        }
        if (OnShowScene != null)
        {
            OnShowScene(CurrentScene);
        }
    }
}
