// Stand-in for the game services (achievements and leaderboards): it logs what it is sent.
using UnityEngine;

public class GameServicesManager
{
    public static GameServicesManager instance = new GameServicesManager();

    public string[] leaderboardsIds = { "survival" };

    public void ReportAchievement(string id)
    {
        Debug.Log("GameServices: achievement " + id);
    }

    public void SubmitScore(string leaderboardId, int score)
    {
        Debug.Log("GameServices: score " + score + " to " + leaderboardId);
    }
}
