/*
 * Button hook that loads the "menu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMenu : MonoBehaviour
{
    void Start()
    {
    }

    public void LoadMenuScene()
    {
        SceneManager.LoadScene("menu");
    }
}
