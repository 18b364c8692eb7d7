using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu button that unlocks the next boxer for a rewarded video; its text invites the player while
/// the selected boxer is locked.
/// </summary>
public class UnlockByVideo : MonoBehaviour
{
    public Text message;

    void OnEnable()
    {
        Adman.OnGetReward += EndVideo;
    }

    void OnDisable()
    {
        Adman.OnGetReward -= EndVideo;
    }

    void Start()
    {
        ChangeText();
    }

    private void EndVideo()
    {
        GameController.instance.AddCharacterUnlocked();
        ChangeText();
    }

    public void ViewAd()
    {
        Adman.instance.ShowRewardedAd();
    }

    /// <summary>
    /// Same rule as LoadFight: the player's boxer is locked from fightersUnlocked on.
    /// </summary>
    public void ChangeText()
    {
        message.text = GameController.instance.currentFighter >= GameController.instance.fightersUnlocked
            ? "Watch a video to unlock this boxer!"
            : string.Empty;
    }
}
