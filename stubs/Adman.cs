// Stand-in for the ad service: no ads are shown; a rewarded video counts as watched to the end.
using UnityEngine;

public class Adman
{
    public static Adman instance = new Adman();

    public static event System.Action OnGetReward;

    public bool CheckRewardedAdIsReady()
    {
        return true;
    }

    public void ShowRewardedAd()
    {
        Debug.Log("Adman: rewarded video watched");
        if (OnGetReward != null)
        {
            OnGetReward();
        }
    }

    public void ShowInterstitial()
    {
        Debug.Log("Adman: interstitial shown");
    }
}
