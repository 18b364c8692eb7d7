/*
 * Drives one fighter card in the selection menu, the player's or the AI's per IsIA: it shows the
 * boxer's name, height, weight and age, dresses the 3D preview, and covers locked boxers with a
 * lock and lockedMaterial. It reads the one-based id from PlayerPrefs on Start and again whenever
 * GameController raises OnDataChange with its own key, and reports the zero-based index to
 * BoxersInfo. The AI card also hides its arrows while the championship scene is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDataViewController : MonoBehaviour
{
    public Image RenderBoxer;

    public Image RenderShort;

    public Text Name;

    public Text Height;

    public Text Weight;

    public Text Age;

    public GameObject Lock, Render, player3D, enemy3D;

    public bool IsIA;

    public GameObject ArrowLeft;

    public GameObject ArrowRight;

    const string SubfixHeight = " M";

    const string SubfixWeight = " KG";

    public Material lockedMaterial;

    BoxersInfo bInfo;

    Material[] playerMats, enemyMats;

    void Start()
    {
        bInfo = GameObject.Find("BoxersInfo").GetComponent<BoxersInfo>();
        GameController.instance.OnDataChange += HandleOnDataChange;
        if(IsIA)
        {
            UIController.instance.OnShowScene += HandleOnShowScene;
        }
        AssignRender();
    }

    private void HandleOnShowScene(UIController.Scene _sceneToShow)
    {
        var activate = _sceneToShow != UIController.Scene.Championship;
        ArrowRight.SetActive(activate);
        ArrowLeft.SetActive(activate);
    }

    void HandleOnDataChange(string key)
    {
        // Each card ignores changes to the other card's key.
        var condition = IsIA ? key == Constants.PlayerPrefs.IA : key == Constants.PlayerPrefs.CurrentFighter;
        if (!condition) return;
        AssignRender();
    }

    private void AssignRender()
    {
        var key = IsIA ? Constants.PlayerPrefs.IA : Constants.PlayerPrefs.CurrentFighter;
        var fighter = PlayerPrefs.GetInt(key, -1);
        if(fighter == -1)
        {
            Debug.LogError("Error retrieving fighter");
        }
        // AssignData runs before the lock check, so a locked boxer's details still show and its
        // preview materials are then replaced with lockedMaterial.
        AssignData(fighter - 1);

        // The player's limit is one below the unlock count until WonChampionship is saved; the
        // AI's is the count itself. With 5 unlocked: player ids 1 to 4 open, AI ids 1 to 5.
        var maxUnlockable = IsIA ? GameController.instance.fightersUnlocked : 
            PlayerPrefs.GetInt(Constants.PlayerPrefs.WonChampionship, 0) == 1 ? GameController.instance.fightersUnlocked : GameController.instance.fightersUnlocked - 1;

        if (fighter <= maxUnlockable)
        {
            Lock.SetActive(false);
            if (!IsIA)
            {
                player3D.SetActive(true);
            } else
            {
                enemy3D.SetActive(true);
            }
            fighter--;
        }
        else
        {
            if (!IsIA)
            {
                player3D.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = lockedMaterial;
            } else
            {
                enemy3D.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = lockedMaterial;
            }
           
            Lock.SetActive(true);
        }
    }

    /// <summary>
    /// Takes a zero-based index; Height and Weight get " M" and " KG" suffixes, and the materials
    /// array puts skin in slot 0 and cloth in slot 1, as CharacterSelector does.
    /// </summary>
    void AssignData(int _boxerIndex)
    {
        Name.text = BoxersInfo.instance.Boxers[_boxerIndex].Name;
        Height.text = BoxersInfo.instance.Boxers[_boxerIndex].Height.ToString() + SubfixHeight;
        Weight.text = BoxersInfo.instance.Boxers[_boxerIndex].Weight.ToString() + SubfixWeight;
        Age.text = BoxersInfo.instance.Boxers[_boxerIndex].Age.ToString();

        if (!IsIA)
        {
            playerMats = new Material[] { BoxersInfo.instance.Boxers[_boxerIndex].skinMaterial, BoxersInfo.instance.Boxers[_boxerIndex].clothMaterial };
            player3D.transform.GetChild(0).transform.GetComponent<SkinnedMeshRenderer>().materials = playerMats;
        }
        else
        {
            enemyMats = new Material[] { BoxersInfo.instance.Boxers[_boxerIndex].skinMaterial, BoxersInfo.instance.Boxers[_boxerIndex].clothMaterial };
            enemy3D.transform.GetChild(0).transform.GetComponent<SkinnedMeshRenderer>().materials = enemyMats;
        }

        bInfo.StoreDataSelectedBoxer(_boxerIndex, IsIA);
    }
}
