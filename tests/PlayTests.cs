/*
 * Plays the example's scenes through Example.Run, one frame per command line, and checks prefs,
 * object state and captured console output. The constructor starts each test from a freshly loaded
 * menu with empty prefs. Helpers find objects by name even when inactive, pick a card by side, and
 * list a renderer's material and texture names. Results reloads the menu, plays a set-up and shows
 * the results panel, then reports which continue buttons are visible. The engine, prefs and
 * console are static and shared, so tests must not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a player does, each played through the example's scenes from a clean start.
/// </summary>
public class PlayTests
{
    /// <summary>
    /// The stubs' logs, print and the example's messages all go to Console, so tests search this
    /// capture.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets this reset.
    /// </summary>
    public PlayTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Example.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Example.Run(line);
        }
    }

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects. It throws when the name is
    /// missing.
    /// </summary>
    static GameObject Obj(string name)
    {
        return Engine.Objects.First(g => g.name == name);
    }

    static PlayerDataViewController Card(bool isIA)
    {
        return Engine.Objects.Select(g => g.GetComponent<PlayerDataViewController>()).First(c => c && c.IsIA == isIA);
    }

    const string Fight = "click FightButton LoadFightScene false", Survival = "click SurvivalButton LoadFightScene";

    /// <summary>
    /// Reopens the menu, plays the given lines, then shows the results panel; gives whether each
    /// continue button is shown.
    /// </summary>
    static bool[] Results(params string[] lines)
    {
        Example.Start();
        Run(lines);
        Run("show Results", "");
        return new[] { Obj("Continue").activeSelf, Obj("ContinueSurvival").activeSelf };
    }

    /// <summary>
    /// Reads sharedMaterials, because reading materials would itself make per-renderer copies.
    /// </summary>
    static string[] Materials(GameObject model)
    {
        return model.GetComponent<Renderer>().sharedMaterials.Select(m => m.name + (m.mainTexture ? "/" + m.mainTexture.name : "")).ToArray();
    }

    /// <summary>
    /// Boxer 3's card reads 1.63 M, 66 KG and 23 from the example's list. With the two boxers
    /// unlocked that the tests expect at the start, player boxer 2 meets UnlockByVideo's rule (2
    /// &gt;= 2) and the invite shows; back on boxer 1 it clears.
    /// </summary>
    [Fact]
    public void PickingBoxersUpdatesCardsAndSavesIds()
    {
        Run("click Controller nextFighter true", "click Controller nextFighter false");
        var opponent = Card(true);
        Assert.Equal(new[] { "Boxer 3", "1.63 M", "66 KG", "23" }, new[] { opponent.Name.text, opponent.Height.text, opponent.Weight.text, opponent.Age.text });
        Assert.Equal(new[] { "Locked", "Cloth3" }, Materials(opponent.enemy3D.transform.GetChild(0).gameObject));
        Assert.True(opponent.Lock.activeSelf);
        Assert.Equal("Boxer 2", Card(false).Name.text);
        Assert.Equal(new[] { 2, 3 }, new[] { PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentFighter), PlayerPrefs.GetInt(Constants.PlayerPrefs.IA) });
        Assert.Equal("Watch a video to unlock this boxer!", Obj("UnlockButton").GetComponent<Text>().text);
        Run("click Controller previousFighter false");
        Assert.Equal("", Obj("UnlockButton").GetComponent<Text>().text);
        Assert.False(Card(false).Lock.activeSelf);
    }

    [Fact]
    public void PickingTheRingIsSaved()
    {
        Run("click Controller ChangeEnviroment true");
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.PlayerPrefs.Enviroment));
    }

    [Fact]
    public void ChampionshipScreenFixesTheOpponentAndHidesItsArrows()
    {
        Run("pref PP_FightersUnlocked 5", "click Controller ShowScene 1");
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode));
        Assert.Equal("Boxer 5", Card(true).Name.text);
        Assert.False(Card(true).ArrowLeft.activeSelf || Card(true).ArrowRight.activeSelf);
        Run("click Controller ShowScene 0");
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode));
        Assert.True(Card(true).ArrowLeft.activeSelf && Card(true).ArrowRight.activeSelf);
    }

    /// <summary>
    /// The 9 written into the prefs is not kept: the test expects opponent 2 saved once the fight
    /// starts.
    /// </summary>
    [Fact]
    public void QuickFightLoadsTheFightScene()
    {
        Run("pref PP_IA 9", Fight);
        Assert.Equal("scene", Engine.SceneName);
        Assert.Contains("Game Mode / QuickFight", output.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.PlayerPrefs.IA));
        Assert.Equal(0, PlayerPrefs.GetInt("isSurvivalMode"));
    }

    [Fact]
    public void SurvivalStartsAFreshRun()
    {
        Run("click Controller ShowScene 1", Survival);
        Assert.Equal("scene", Engine.SceneName);
        Assert.Equal(new[] { 1, 100, 0 }, new[] { PlayerPrefs.GetInt("isSurvivalMode"), PlayerPrefs.GetInt("SurvivalLife"), PlayerPrefs.GetInt("TotalSurvival") });
    }

    /// <summary>
    /// The ad stub raises the reward at once, so 2 becomes 3 in the same frame and player boxer 2
    /// drops below it. At 16, the top id the wrap test reaches, a video adds nothing.
    /// </summary>
    [Fact]
    public void RewardedVideoUnlocksABoxer()
    {
        Run("click Controller nextFighter false", "click UnlockButton ViewAd");
        Assert.Equal(3, GameController.instance.fightersUnlocked);
        Assert.Equal("", Obj("UnlockButton").GetComponent<Text>().text);
        Run("pref PP_FightersUnlocked 16", "click UnlockButton ViewAd");
        Assert.Equal(16, GameController.instance.fightersUnlocked);
    }

    [Fact]
    public void PurchasePopUpEveryThirdOpeningUnlessPaid()
    {
        // Exactly one of the first three menu openings shows the offer, and the next three repeat
        // the same pattern.
        var opened = Enumerable.Range(0, 6).Select(i =>
        {
            Run(Fight, "click MenuButton LoadMenuScene");
            return Obj("PurchasePopUp").activeSelf;
        }).ToArray();
        Assert.Single(opened.Take(3), o => o);
        Assert.Equal(opened.Take(3), opened.Skip(3));
        Assert.True(Obj("BrunoButton").activeSelf);
        // A file holding "true" turns off both the offer and BrunoButton. It is deleted in finally
        // because the folder outlives the prefs reset.
        var flag = Path.Combine(Application.persistentDataPath, "topsecret");
        File.WriteAllText(flag, "true");
        try
        {
            for (var i = 0; i < 3; i++)
            {
                Run(Fight, "click MenuButton LoadMenuScene");
                Assert.False(Obj("PurchasePopUp").activeSelf);
                Assert.False(Obj("BrunoButton").activeSelf);
            }
        }
        finally
        {
            File.Delete(flag);
        }
    }

    [Fact]
    public void AchievementsFollowTheUnlockedBoxers()
    {
        Func<int, string> achievements = unlocked =>
        {
            Run("pref PP_FightersUnlocked " + unlocked);
            // Clears what was captured so far, so only this round trip's achievement lines are
            // counted.
            output.GetStringBuilder().Clear();
            Run(Fight, "click MenuButton LoadMenuScene", "");
            return string.Join(" ", output.ToString().Split('\n').Where(l => l.Contains("achievement")).Select(l => l.Split(' ').Last()));
        };
        // Expected: play at any count, win from 7, best from 8, champion and friends from 13.
        Assert.Equal("play", achievements(2));
        Assert.Equal("play win", achievements(7));
        Assert.Equal("play win best", achievements(8));
        Assert.Equal("play win best", achievements(12));
        Assert.Equal("play win best champion friends", achievements(13));
    }

    [Fact]
    public void SurvivalRecordIsShownAndSubmitted()
    {
        Run("pref RecordSurvival 7", Fight, "click MenuButton LoadMenuScene", "");
        Assert.Equal("7", Obj("SurvivalRecord").GetComponent<Text>().text);
        // "survival" is the stub's first leaderboard id.
        Assert.Contains("score 7 to survival", output.ToString());
    }

    [Fact]
    public void FightersAreDressed()
    {
        Run(Fight, "");
        Assert.Equal(new[] { "Skin1 (Instance)/SkinTexture1", "Cloth1 (Instance)/ShortsTexture1" }, Materials(Obj("Player").transform.GetChild(0).gameObject));
        Assert.Equal(new[] { "Skin2 (Instance)/SkinTexture2", "Cloth2 (Instance)/ShortsTexture2" }, Materials(Obj("EnemyIA").transform.GetChild(0).gameObject));
        // Dressing went onto "(Instance)" copies. The shared material in the static list, which
        // later tests reuse, still has no texture.
        Assert.Null(BoxersInfo.instance.Boxers[0].skinMaterial.mainTexture);
    }

    [Fact]
    public void ArenaIsRandom()
    {
        Run(Fight, "");
        // The patterns bound the random picks: one of three ring materials, ring textures 1 to 7
        // and seat textures 1 to 3.
        Assert.Matches("^Ring(Red|Blue|Gold)$", Materials(Obj("Ring"))[0]);
        Assert.Matches("^Floor/RingTexture[1-7]$", Materials(Obj("RingFloor"))[0]);
        Assert.Matches("^Chairs/ChairTexture[1-3]$", Materials(Obj("Chairs"))[0]);
    }

    [Fact]
    public void JoystickAndButtonsDriveTheBoxer()
    {
        // Each press is its own frame. The buttons stay held, yet Regular and Upper each log once,
        // because a press reads as down only once. The release frame comes last, so the log ends
        // with Cover1 False.
        Run(Fight, "axis Horizontal 0.5", "press regular", "press upper", "press cover");
        Run("release cover", "");
        var log = output.ToString();
        Assert.Contains("Move (0.5, 0, 0)", log);
        Assert.Single(log.Split('\n'), l => l.StartsWith("Regular"));
        Assert.Single(log.Split('\n'), l => l.StartsWith("Upper"));
        Assert.Single(log.Split('\n'), l => l == "Cover1 True");
        Assert.EndsWith("Cover1 False\n", log);
    }

    [Fact]
    public void HudShowsTimeHealthAndStamina()
    {
        Run(Fight, "click LevelManager UpdateTimer 42", "click LevelManager UpdateHP_P 50", "click LevelManager UpdateHP_IA 25", "click LevelManager UpdateST_P 10", "click LevelManager UpdateST_IA 80");
        Assert.Equal("42", Obj("Timer").GetComponent<Text>().text);
        // The bars are expected at value / 100, so 50 gives a fill of 0.5.
        Assert.Equal(new[] { 0.5f, 0.25f, 0.1f, 0.8f }, new[] { "PlayerHP", "IAHP", "PlayerST", "IAST" }.Select(n => Obj(n).GetComponent<Image>().fillAmount));
    }

    [Fact]
    public void PauseResumeAndBackToTheMenu()
    {
        Run(Fight, "click LevelManager PauseTime");
        Assert.Equal(0f, Time.timeScale);
        // LoadMainMenu's scene change happens at the end of the frame, before the next line runs.
        Run("click LevelManager UnpauseTime", "click LevelManager LoadMainMenu");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("menu", Engine.SceneName);
        Run(Fight, "click MenuButton LoadMenuScene");
        Assert.Equal("menu", Engine.SceneName);
    }

    [Fact]
    public void ChampionshipWinUnlocksTheNextBoxer()
    {
        Results("click Controller ShowScene 1", Fight, "pref PP_Winner 1");
        Assert.Equal("You won!", Obj("ResultText").GetComponent<Text>().text);
        Assert.Equal(3, GameController.instance.fightersUnlocked);
        Assert.True(Obj("UnlockedChar").activeSelf);
    }

    [Fact]
    public void ContinueChampionshipOrSurvival()
    {
        // After a championship win, Continue reloads the fight with boxer 3 as opponent. A
        // survival win with life left offers only the survival button, which expects the enemy's
        // life reset to 100.
        Assert.Equal(new[] { true, false }, Results("click Controller ShowScene 1", Fight, "pref PP_Winner 1"));
        Assert.Contains("interstitial shown", output.ToString());
        Run("click Continue LoadFightScene true", "");
        Assert.False(Obj("Results").activeSelf);
        Assert.StartsWith("Skin3", Materials(Obj("EnemyIA").transform.GetChild(0).gameObject)[0]);
        Assert.Equal(new[] { false, true }, Results(Survival, "pref SurvivalLife 50", "pref PP_Winner 1"));
        Run("click ContinueSurvival GotoFightSurvivalContinue", "");
        Assert.Equal(100, PlayerPrefs.GetInt("EnemyLife"));
        Assert.False(Obj("Results").activeSelf);
    }

    [Fact]
    public void ReviveForAVideoOrSkip()
    {
        Run(Survival, "show Revive", "click Revive ViewAd", "");
        Assert.Equal(new[] { 1, 100 }, new[] { PlayerPrefs.GetInt("Revive"), PlayerPrefs.GetInt("SurvivalLife") });
        Assert.False(Obj("Revive").activeSelf);
    }

    [Fact]
    public void FighterIdsAndEnviromentWrap()
    {
        // Ids wrap both ways: back from 1 gives 16 (the opponent goes 2, 1, 16), and environment 1
        // goes back to 7. Going forward from the top returns each to 1.
        Run("click Controller previousFighter false", "click Controller previousFighter true", "click Controller previousFighter true", "click Controller ChangeEnviroment false");
        Assert.Equal(new[] { 16, 16, 7 }, new[] { GameController.instance.currentFighter, GameController.instance.fighterIA, PlayerPrefs.GetInt(Constants.PlayerPrefs.Enviroment) });
        Assert.Equal("Boxer 16", Card(false).Name.text);
        Run("click Controller nextFighter false", "click Controller nextFighter true", "click Controller ChangeEnviroment true");
        Assert.Equal(new[] { 1, 1, 1 }, new[] { GameController.instance.currentFighter, GameController.instance.fighterIA, PlayerPrefs.GetInt(Constants.PlayerPrefs.Enviroment) });
    }

    [Fact]
    public void ScreensMoveBoxersOutOfRange()
    {
        // With four unlocked, quick fight expects both picks of 16 saved as 1 and 2. The
        // championship screen expects opponent 4, the unlocked count, as 1015 expects boxer 5 with
        // five unlocked.
        Run("pref PP_FightersUnlocked 4", "click Controller previousFighter false", "click Controller previousFighter true", "click Controller previousFighter true", "click Controller ShowScene 0");
        Assert.Equal(new[] { 1, 2 }, new[] { PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentFighter), PlayerPrefs.GetInt(Constants.PlayerPrefs.IA) });
        Run("click Controller previousFighter false", "click Controller ShowScene 1");
        Assert.Equal(new[] { 1, 4 }, new[] { PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentFighter), PlayerPrefs.GetInt(Constants.PlayerPrefs.IA) });
        Assert.Equal("Boxer 1", Card(false).Name.text);
    }

    [Fact]
    public void LockedBoxersOpenThePopUpAndSurvivalKeepsARunningLife()
    {
        // Locked picks open the pop-up instead of a fight. The championship screen sets its own
        // opponent, so that fight loads.
        Run("click Controller nextFighter false", Fight);
        Assert.True(Obj("PopUp").activeSelf);
        Run("hide PopUp", "click Controller previousFighter false", "click Controller nextFighter true", Fight);
        Assert.True(Obj("PopUp").activeSelf);
        Run("hide PopUp", "click Controller ShowScene 1", Fight);
        Assert.Equal("scene", Engine.SceneName);
        Run("click MenuButton LoadMenuScene", "click Controller nextFighter false", Survival);
        Assert.True(Obj("PopUp").activeSelf);
        // After a won championship, survival keeps the running 40 and 5 instead of starting a
        // fresh 100 and 0.
        Run("hide PopUp", "pref PP_WonChampionship 1", "pref SurvivalLife 40", "pref TotalSurvival 5", Survival);
        Assert.Equal(new[] { 40, 5 }, new[] { PlayerPrefs.GetInt("SurvivalLife"), PlayerPrefs.GetInt("TotalSurvival") });
        Assert.Equal("scene", Engine.SceneName);
    }

    [Fact]
    public void CardLockFollowsTheUnlockedRange()
    {
        Run("pref PP_FightersUnlocked 4", "pref PP_CurrentFighter 4", "pref PP_IA 4");
        // The menu is rebuilt with these prefs in place. The empty frame gives the new behaviours
        // their Start.
        Example.Start();
        Run("");
        Assert.True(Card(false).Lock.activeSelf);
        Assert.False(Card(true).Lock.activeSelf);
        Run("pref PP_WonChampionship 1");
        Example.Start();
        Run("");
        Assert.False(Card(false).Lock.activeSelf);
    }

    [Fact]
    public void ResultsUnlockOnlyOnAChampionshipWinBelowTwelve()
    {
        // Only a championship win below twelve unlocked adds a boxer. Twelve stays 12 but records
        // the championship.
        Results("click Controller ShowScene 0", Fight, "pref PP_Winner 1");
        Assert.Equal(2, GameController.instance.fightersUnlocked);
        Assert.False(Obj("UnlockedChar").activeSelf);
        Results("pref PP_FightersUnlocked 12", "click Controller ShowScene 1", Fight, "pref PP_Winner 1");
        Assert.Equal(new[] { 12, 1 }, new[] { GameController.instance.fightersUnlocked, PlayerPrefs.GetInt(Constants.PlayerPrefs.WonChampionship) });
        Assert.False(Obj("UnlockedChar").activeSelf);
        Results("click Controller ShowScene 1", Fight, "pref PP_Winner 0");
        Assert.Equal("You lost!", Obj("ResultText").GetComponent<Text>().text);
        Assert.Equal(12, GameController.instance.fightersUnlocked);
    }

    [Fact]
    public void ContinueButtonsFollowModeLifeAndResult()
    {
        Assert.Equal(new[] { false, false }, Results(Survival, "pref SurvivalLife 50", "pref PP_Winner 0"));
        Assert.Equal(new[] { false, false }, Results(Survival, "pref SurvivalLife 0", "pref PP_Winner 1"));
        Assert.Equal(new[] { false, false }, Results("click Controller ShowScene 1", Fight, "pref PlayerLife 0", "pref PP_Winner 1"));
        Assert.Equal(new[] { false, false }, Results("click Controller ShowScene 0", Fight, "pref PP_Winner 1"));
    }

    [Fact]
    public void SkippedReviveNoLongerReloads()
    {
        // The reward is raised through the ad stub in a later frame, after Skip, and the revive
        // must stay uncounted.
        Run(Survival, "show Revive", "click Revive Skip");
        Engine.Frame(() => Adman.instance.ShowRewardedAd());
        Assert.Equal(0, PlayerPrefs.GetInt("Revive"));
    }
}
