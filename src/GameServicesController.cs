/*
 * On start reports achievements through GameServicesManager: "play" each time, then more ids as
 * the saved unlock count reaches 3, 8 and 13, so a higher count also re-reports the lower ones.
 */
using UnityEngine;

public class GameServicesController : MonoBehaviour
{
    void Start()
    {
        GameServicesManager.instance.ReportAchievement("play");

        if (GameController.instance.fightersUnlocked >= 3)
        {
            GameServicesManager.instance.ReportAchievement("win");
        }

        if (GameController.instance.fightersUnlocked >= 8)
        {
            GameServicesManager.instance.ReportAchievement("best");
        }

        if (GameController.instance.fightersUnlocked >= 13)
        {
            GameServicesManager.instance.ReportAchievement("champion");
            GameServicesManager.instance.ReportAchievement("friends");
        }
    }
}
