using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of ../shared/JOBS.md, each played through the example's scenes from a clean start.
/// </summary>
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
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

    static GameObject Obj(string name)
    {
        return Engine.Objects.First(g => g.name == name);
    }

    static PlayerDataViewController Card(bool isIA)
    {
        return Engine.Objects.Select(g => g.GetComponent<PlayerDataViewController>()).First(c => c && c.IsIA == isIA);
    }

    static string[] Materials(GameObject model)
    {
        return model.GetComponent<Renderer>().sharedMaterials.Select(m => m.name + (m.mainTexture ? "/" + m.mainTexture.name : "")).ToArray();
    }

    [Fact]
    public void Job01_PickingBoxersUpdatesCardsAndSavesIds()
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
    public void Job02_PickingTheRingIsSaved()
    {
        Run("click Controller ChangeEnviroment true");
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.PlayerPrefs.Enviroment));
    }

    [Fact]
    public void Job03_ChampionshipScreenFixesTheOpponentAndHidesItsArrows()
    {
        Run("pref PP_FightersUnlocked 5", "click Controller ShowScene 1");
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode));
        Assert.Equal("Boxer 5", Card(true).Name.text);
        Assert.False(Card(true).ArrowLeft.activeSelf || Card(true).ArrowRight.activeSelf);
        Run("click Controller ShowScene 0");
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentMode));
        Assert.True(Card(true).ArrowLeft.activeSelf && Card(true).ArrowRight.activeSelf);
    }

    [Fact]
    public void Job04_QuickFightLoadsTheFightScene()
    {
        Run("pref PP_IA 9", "click FightButton LoadFightScene false");
        Assert.Equal("scene", Engine.SceneName);
        Assert.Contains("Game Mode / QuickFight", output.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.PlayerPrefs.IA));
        Assert.Equal(0, PlayerPrefs.GetInt("isSurvivalMode"));
    }

    [Fact]
    public void Job05_SurvivalStartsAFreshRun()
    {
        Run("click Controller ShowScene 1", "click SurvivalButton LoadFightScene");
        Assert.Equal("scene", Engine.SceneName);
        Assert.Equal(new[] { 1, 100, 0 }, new[] { PlayerPrefs.GetInt("isSurvivalMode"), PlayerPrefs.GetInt("SurvivalLife"), PlayerPrefs.GetInt("TotalSurvival") });
    }

    [Fact]
    public void Job06_RewardedVideoUnlocksABoxer()
    {
        Run("click Controller nextFighter false", "click UnlockButton ViewAd");
        Assert.Equal(3, GameController.instance.fightersUnlocked);
        Assert.Equal("", Obj("UnlockButton").GetComponent<Text>().text);
    }

    [Fact]
    public void Job07_PurchasePopUpEveryThirdOpeningUnlessPaid()
    {
        var opened = Enumerable.Range(0, 6).Select(i =>
        {
            Run("click FightButton LoadFightScene false", "click MenuButton LoadMenuScene");
            return Obj("PurchasePopUp").activeSelf;
        }).ToArray();
        Assert.Single(opened.Take(3), o => o);
        Assert.Equal(opened.Take(3), opened.Skip(3));
        Assert.True(Obj("BrunoButton").activeSelf);
        var flag = Path.Combine(Application.persistentDataPath, "topsecret");
        File.WriteAllText(flag, "true");
        try
        {
            for (var i = 0; i < 3; i++)
            {
                Run("click FightButton LoadFightScene false", "click MenuButton LoadMenuScene");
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
    public void Job08_AchievementsFollowTheUnlockedBoxers()
    {
        Run("pref PP_FightersUnlocked 8", "click FightButton LoadFightScene false", "click MenuButton LoadMenuScene", "");
        Assert.Contains("achievement best", output.ToString());
        Assert.DoesNotContain("achievement champion", output.ToString());
    }

    [Fact]
    public void Job09_SurvivalRecordIsShownAndSubmitted()
    {
        Run("pref RecordSurvival 7", "click FightButton LoadFightScene false", "click MenuButton LoadMenuScene", "");
        Assert.Equal("7", Obj("SurvivalRecord").GetComponent<Text>().text);
        Assert.Contains("score 7 to survival", output.ToString());
    }

    [Fact]
    public void Job10_FightersAreDressed()
    {
        Run("click FightButton LoadFightScene false", "");
        Assert.Equal(new[] { "Skin1 (Instance)/SkinTexture1", "Cloth1 (Instance)/ShortsTexture1" }, Materials(Obj("Player").transform.GetChild(0).gameObject));
        Assert.Equal(new[] { "Skin2 (Instance)/SkinTexture2", "Cloth2 (Instance)/ShortsTexture2" }, Materials(Obj("EnemyIA").transform.GetChild(0).gameObject));
    }
}
