/*
 * Offers a survival revive through a rewarded ad: the button is dimmed to 25% alpha when no ad is
 * ready, and Adman's reward event, subscribed only while enabled, sets Revive, refills
 * SurvivalLife to 100 and reloads the fight scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReviveManager : MonoBehaviour
{
    public GameObject videoBtn;

    Color dimmedColor;

    Color readyColor;

    void OnEnable()
    {
        // Pairing += here with -= in OnDisable keeps a disabled or destroyed panel from receiving
        // rewards.
        Adman.OnGetReward += EndVideo;
    }
    void OnDisable()
    {
        Adman.OnGetReward -= EndVideo;
    }

    void Start()
    {        
        if (Adman.instance.CheckRewardedAdIsReady())
        {
            readyColor = Color.white;
            readyColor.a = 1f;
            videoBtn.GetComponent<Image>().color = readyColor;
            videoBtn.transform.GetChild(0).GetComponent<Text>().color = readyColor;
        }
        else
        {
            dimmedColor = Color.white;
            dimmedColor.a = 0.25f;
            videoBtn.GetComponent<Image>().color = dimmedColor;
            videoBtn.transform.GetChild(0).GetComponent<Text>().color = dimmedColor;
        }
    }

    private void EndVideo()
    {
        PlayerPrefs.SetInt("Revive", 1);

        PlayerPrefs.SetInt("SurvivalLife", 100);

        SceneManager.LoadScene("scene");
    }

    public void ViewAd()
    {
        Adman.instance.ShowRewardedAd();
    }

    public void Skip()
    {
        gameObject.SetActive(false);
    }
}
