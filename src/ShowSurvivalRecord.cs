/*
 * Shows the saved survival record, or 0 when none exists, and submits an existing record to the
 * first leaderboard in GameServicesManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSurvivalRecord : MonoBehaviour
{
    int record;

    void Start()
    {
        record = PlayerPrefs.GetInt("RecordSurvival");

        var recordText = gameObject.GetComponent<Text>();

        if (PlayerPrefs.HasKey("RecordSurvival"))
        {
            recordText.text = record.ToString();
            GameServicesManager.instance.SubmitScore(GameServicesManager.instance.leaderboardsIds[0],record);
        }
        else
        {
            recordText.text = "0";
        }

    }
}
