/*
 * Dresses the fight scene's two boxers by copying skin and cloth materials from the roster onto
 * the SkinnedMeshRenderer on each model's first child. LoadCharacter is the entry point: it calls
 * LoadData first, which finds the tagged player, the roster object and the stored one-based
 * fighter ids.
 */
using UnityEngine;


public class CharacterSelector : MonoBehaviour
{
    GameObject player;

    GameObject enemy;

    BoxersInfo bInfo;

    int selectedFighter;

    int selectedFighterIA;

    Material[] enemyMats;

    Material[] playerMats;

    Material[] playerMenuMats = new Material[2];

    public void LoadCharacter()
    {
        LoadData();        

        enemy = GameObject.FindGameObjectWithTag("Enemy");

        // Stored ids are one-based, so id 1 reads Boxers[0]; an id of 0 or above the roster count
        // throws.
        playerMats = new Material[] { bInfo.Boxers[selectedFighter - 1].skinMaterial, bInfo.Boxers[selectedFighter - 1].clothMaterial };
        if (PlayerPrefs.GetInt("isSurvivalMode") == 1)
        {
            // Survival picks skin and cloth independently, so the enemy may mix two boxers'
            // materials; the int Random.Range excludes its upper bound, keeping both indices
            // inside the list.
            enemyMats = new Material[] {
                bInfo.Boxers[Random.Range(0, bInfo.Boxers.Count)].skinMaterial,
                bInfo.Boxers[Random.Range(0,bInfo.Boxers.Count)].clothMaterial
            };
        }
        else
        {
            enemyMats = new Material[] { bInfo.Boxers[selectedFighterIA - 1].skinMaterial, bInfo.Boxers[selectedFighterIA - 1].clothMaterial };
        }
        
        
        player.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials = playerMats;

        enemy.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials = enemyMats;
    }

    public void LoadData()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        bInfo = GameObject.Find("BoxersInfo").GetComponent<BoxersInfo>();
        selectedFighter = PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentFighter, 1);
        // In the championship the opponent is the highest unlocked id rather than the stored AI
        // choice.
        selectedFighterIA = UIController.instance.CurrentScene == UIController.Scene.Championship
                ? GameController.instance.fightersUnlocked 
                : PlayerPrefs.GetInt(Constants.PlayerPrefs.IA, 1);
        print("SelectedFighter: " + selectedFighter);
        print("SelectedFighterIA: " + selectedFighterIA);
    }
}
