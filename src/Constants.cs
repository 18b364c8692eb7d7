/*
 * Collects the PlayerPrefs key strings shared by the menus, fight scene and results screens, so
 * every reader and writer of a saved value uses the same key.
 */
using UnityEngine;

public class Constants
{
    public static class PlayerPrefs
    {
        public static string IA = "PP_IA";
        public static string Enviroment = "PP_Enviroment";
        public static string FightersUnlocked = "PP_FightersUnlocked";
        public static string CurrentFighter = "PP_CurrentFighter";
        public static string FirstTime = "PP_FirstTime";
        public static string Winner = "PP_Winner";
        public static string CurrentMode = "PP_CurrentScene";
        public static string WonChampionship = "PP_WonChampionship";
    }
}
