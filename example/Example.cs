// Unity's part: builds the scenes "menu" and "scene" with the objects the scripts look up, as the
// editor's scene files would, and turns each line of standard input into one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared data for both scenes. The fields are static, so every scene build hands the same objects
/// to its scripts, and anything written onto them outlives a scene load.
/// </summary>
public static class Example
{
    /// <summary>
    /// Entry k holds boxer k + 1. Boxer i is aged 20 + i, weighs 60 + 2i and is (160 + i) / 100
    /// tall, so boxer 3 gives 23, 66 and 1.63.
    /// </summary>
    static readonly List<BoxersInfo.BoxerInfo> Boxers = Enumerable.Range(1, GameController.MAX_FIGHTERS)
        .Select(i => new BoxersInfo.BoxerInfo
        {
            Name = "Boxer " + i, Age = 20 + i, Weight = 60 + 2 * i, Height = (160 + i) / 100f,
            skinMaterial = Blank("Skin" + i), clothMaterial = Blank("Cloth" + i)
        }).ToList();
    /// <summary>
    /// Each texture is named by prefix and a number from 1, so Look and the tests can tell which
    /// one a script picked.
    /// </summary>
    static readonly Texture2D[] Skins = Textures("SkinTexture", GameController.MAX_FIGHTERS),
        Shorts = Textures("ShortsTexture", GameController.MAX_FIGHTERS),
        Rings = Textures("RingTexture", GameController.MAX_ENVIROMENTS),
        Enviroments = Textures("SkyTexture", GameController.MAX_ENVIROMENTS), Seats = Textures("ChairTexture", 3);
    static readonly Material Locked = Blank("Locked"), RingBase = Blank("Ring"), Floor = Blank("Floor"), Chairs = Blank("Chairs");
    static readonly Material[] RingMaterials = { Blank("RingRed"), Blank("RingBlue"), Blank("RingGold") };

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Registers each builder under the name that Engine.Load and SceneManager.LoadScene look up,
    /// then loads the menu at once, which wakes and enables its active behaviours. Their Start
    /// waits for the next frame. Calling this again rebuilds the menu but keeps PlayerPrefs.
    /// </summary>
    public static void Start()
    {
        Engine.Scenes["menu"] = BuildMenu;
        Engine.Scenes["scene"] = BuildFight;
        Engine.Load("menu");
    }

    /// <summary>
    /// One command, one frame.
    /// </summary>
    public static void Run(string line)
    {
        // RemoveEmptyEntries means a blank line has no words. It becomes the empty command, a
        // frame with only the engine's own steps.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The command is the frame's input step. Behaviours it enables get Start in the same
        // frame, and a scene it asks for loads only after Update.
        Engine.Frame(() =>
        {
            // A missing word or an unparsable number is printed here, and the frame still runs to
            // its end.
            try
            {
                switch (words.Length == 0 ? "" : words[0])
                {
                    case "": break;
                    // Only objects active in the hierarchy can be clicked. Every component of the
                    // first match gets the message, with the fourth word passed through Parse, so
                    // "click Controller nextFighter true" calls nextFighter(true).
                    case "click": (GameObject.Find(words[1]) ?? throw new Exception("no active object " + words[1])).SendMessage(words[2], words.Length > 3 ? Parse(words[3]) : null); break;
                    case "show":
                    // Unlike click, this also finds inactive objects, so hidden panels can be
                    // shown.
                    case "hide": Engine.Objects.First(g => g.name == words[1]).SetActive(words[0] == "show"); break;
                    // Invariant culture parses "0.5" the same under any locale.
                    case "axis": CnInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                    case "press": CnInputManager.Press(words[1]); break;
                    case "release": CnInputManager.Release(words[1]); break;
                    case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
                    case "look": Look(); break;
                    default: Console.WriteLine("Unknown command: " + line); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Cannot do '" + line + "': " + e.Message);
            }
        });
    }

    /// <summary>
    /// Order matters: "true" becomes a bool, "1" an int rather than a float, "0.5" a float, and
    /// anything else stays a string.
    /// </summary>
    static object Parse(string arg)
    {
        bool b;
        int i;
        float f;
        if (bool.TryParse(arg, out b)) return b;
        if (int.TryParse(arg, out i)) return i;
        if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return arg;
    }

    /// <summary>
    /// Lists each object active in the hierarchy, in creation order, by its path. Empty material
    /// slots are skipped.
    /// </summary>
    static void Look()
    {
        Console.WriteLine("scene " + Engine.SceneName + ", timeScale " + Time.timeScale);
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            var text = g.GetComponent<Text>();
            var image = g.GetComponent<Image>();
            var renderer = g.GetComponent<Renderer>();
            Console.WriteLine("  " + Path(g)
                + (text ? " \"" + text.text + "\"" : "")
                + (image ? " fill " + image.fillAmount + ", alpha " + image.color.a : "")
                + (renderer ? " [" + string.Join(", ", renderer.sharedMaterials.Where(m => m).Select(m => m.name + (m.mainTexture ? " (" + m.mainTexture.name + ")" : ""))) + "]" : ""));
        }
    }

    static string Path(GameObject g)
    {
        return g.transform.parent ? Path(g.transform.parent.gameObject) + "/" + g.name : g.name;
    }

    static Material Blank(string name)
    {
        return new Material { name = name };
    }

    static Texture2D[] Textures(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => new Texture2D(1, 1) { name = name + i }).ToArray();
    }

    /// <summary>
    /// The parent is set before the flag, so an inactive parent hides the whole branch. During a
    /// scene build SetActive only records the flag, and Load enables what is active afterwards.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Load drops the old objects, so these are rebuilt on each load. Behaviours are woken in the
    /// order they are added, each getting Awake and OnEnable before the next.
    /// </summary>
    static void BuildCommon()
    {
        var controller = Make("Controller");
        controller.AddComponent<GameController>();
        controller.AddComponent<UIController>().PopUp = Make("PopUp", null, false);
        Add<BoxersInfo>("BoxersInfo").Boxers = Boxers;
    }

    static void BuildMenu()
    {
        BuildCommon();
        BuildCard("PlayerCard", false);
        BuildCard("OpponentCard", true);
        Add<LoadFight>("FightButton");
        Add<LoadSurvivalMode>("SurvivalButton");
        var unlock = Make("UnlockButton");
        // The button's own Text serves as UnlockByVideo's message.
        unlock.AddComponent<UnlockByVideo>().message = unlock.AddComponent<Text>();
        Add<OpenPurchasePopUp>("PurchaseOffer").popUp = Make("PurchasePopUp", null, false);
        Add<HideBrunoButton>("BrunoButton");
        Add<GameServicesController>("GameServices");
        var record = Make("SurvivalRecord");
        record.AddComponent<Text>();
        record.AddComponent<ShowSurvivalRecord>();
    }

    static void BuildCard(string name, bool isIA)
    {
        var card = Add<PlayerDataViewController>(name);
        card.IsIA = isIA;
        card.Name = Add<Text>("Name", card.gameObject);
        card.Height = Add<Text>("Height", card.gameObject);
        card.Weight = Add<Text>("Weight", card.gameObject);
        card.Age = Add<Text>("Age", card.gameObject);
        card.Lock = Make("Lock", card.gameObject, false);
        card.ArrowLeft = Make("ArrowLeft", card.gameObject);
        card.ArrowRight = Make("ArrowRight", card.gameObject);
        // Both fields name the same model, so the mesh is its first child whichever field the card
        // uses.
        card.player3D = card.enemy3D = Make("Model", card.gameObject);
        Add<SkinnedMeshRenderer>("Mesh", card.player3D);
        card.lockedMaterial = Locked;
    }

    static void BuildFight()
    {
        BuildCommon();
        var textures = Add<Textures>("Textures");
        textures.Skins = Skins;
        textures.Shorts = Shorts;
        textures.Rings = Rings;
        textures.Enviroments = Enviroments;
        Add<CharacterSelector>("CharacterSelector");
        BuildFighter("Player", "Player");
        BuildFighter("EnemyIA", "Enemy");
        var ring = Add<MeshRenderer>("Ring");
        // Assigning materials sets the base material without making a per-renderer copy.
        ring.materials = new[] { RingBase };
        ring.gameObject.AddComponent<RandomRing>().mats = RingMaterials;
        var floor = Add<MeshRenderer>("RingFloor");
        floor.materials = new[] { Floor };
        floor.gameObject.AddComponent<EnviromentTextureChanger>();
        var chairs = Add<MeshRenderer>("Chairs");
        chairs.materials = new[] { Chairs };
        var randomChairs = chairs.gameObject.AddComponent<RandomChairs>();
        randomChairs.mat = Chairs;
        randomChairs.texz = Seats;
        var boxer = Make("controllerJS");
        boxer.AddComponent<BoxerController>();
        Add<InputReader>("Joystick").controllerJS = boxer;
        var level = Add<LevelManagerC>("LevelManager");
        level.Timer = Add<Text>("Timer");
        level.PlayerHP = Add<Image>("PlayerHP");
        level.PlayerST = Add<Image>("PlayerST");
        level.IAHP = Add<Image>("IAHP");
        level.IAST = Add<Image>("IAST");
        Add<LoadMenu>("MenuButton");
        // Results starts inactive, so its children stay out of the hierarchy and unwoken until
        // "show Results". SurvivalResults sits on the panel itself.
        var results = Make("Results", null, false);
        var resultText = Add<Text>("ResultText", results).gameObject;
        resultText.AddComponent<ResultsUI>().unlockedChar = Make("UnlockedChar", results, false);
        var survivalResults = results.AddComponent<SurvivalResults>();
        survivalResults.btnContinue = Add<LoadFight>("Continue", results).gameObject;
        survivalResults.btnContinueSurvival = Add<LoadSurvivalMode>("ContinueSurvival", results).gameObject;
        var revive = Make("Revive", null, false);
        var video = Add<Image>("VideoButton", revive).gameObject;
        Add<Text>("Label", video);
        revive.AddComponent<ReviveManager>().videoBtn = video;
    }

    /// <summary>
    /// The root carries the tag. Its first child, Model, holds the renderer and the TextureChanger.
    /// </summary>
    static void BuildFighter(string name, string tag)
    {
        var fighter = Make(name);
        fighter.tag = tag;
        var model = Add<SkinnedMeshRenderer>("Model", fighter).gameObject;
        model.AddComponent<TextureChanger>();
    }
}
