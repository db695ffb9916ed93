// Plays the engine's part for the game's scripts: builds each scene's objects as the scene files
// would hold them, reads one command a line, runs frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Copied into the menu by MainMenu when scene 0 is built, so a change shows from the next Open of
/// that scene onward.
/// </summary>
public static class Example
{
    // A skin is one shared asset: the menu and the room selection draw with the same one.
    static readonly GUISkin terrorskin = new GUISkin();
    public static bool originalUI;

    public static void Main(string[] args)
    {
        originalUI = args.Contains("original");
        // Setting the path loads saved prefs from that file at once, and PlayerPrefs.Save writes
        // them back to it.
        PlayerPrefs.path = "playerprefs.txt";
        Open(0);
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    // Loads a scene at the end of a frame, as the engine does, and runs the scene's first frame.
    public static void Open(int level)
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Application.sceneLoader = Build;
        Application.LoadLevel(level);
        // LoadLevel only queues the load: this first frame still runs the old scene and loads the
        // new one at its end, calling Build, and the second runs the new objects' Start, Update
        // and OnGUI, so GUI.drawn holds their controls when Open returns.
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // A blank line gives no words, so FirstOrDefault yields null and the help text prints.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                // Y is given from the top, as in GUI rects, and flipped to the engine's
                // bottom-left origin: at height 1080, click 1670 690 puts the mouse at 1670, 390.
                Input.Click(float.Parse(words[1]), Screen.height - float.Parse(words[2]));
                Engine.Frame();
                break;
            case "press":
                // The press holds for this one frame only, since the frame's end clears it.
                Input.Press(words[1]);
                Engine.Frame();
                break;
            case "wait":
                float seconds = float.Parse(words[1]);
                // Runs whole frames of Engine.step, rounding up: wait 0.02 runs one frame, wait
                // 0.05 runs three (at 0, 0.02 and 0.04 waited), wait 0 runs none.
                for (float waited = 0; waited < seconds; waited += Engine.step) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Commands: click X Y, press NAME, wait SECONDS, show");
                break;
        }
    }

    static void Show()
    {
        foreach (GUITexture texture in UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled))
            Console.WriteLine("texture " + texture.texture.name + " at " + texture.pixelInset + ", alpha " + texture.color.a.ToString("0.00"));
        // GUI.drawn is cleared before each OnGUI pass, so only the last frame's controls appear.
        foreach (var control in GUI.drawn)
            Console.WriteLine(control.kind + " \"" + control.text + "\" at " + control.rect);
        Console.WriteLine("objects: " + string.Join(", ", Engine.objects.Select(o => o.name)));
    }

    static void Build()
    {
        // A load by name leaves loadedLevel at -1, so the name is checked before the switch, whose
        // default case would otherwise take it.
        if (Application.loadedLevelName == "towerSelector")
        {
            TowerSelector();
            return;
        }
        switch (Application.loadedLevel)
        {
            case 0:
                MainMenu();
                break;
            case 2:
                new GameObject("Level Selection").AddComponent<LevelSelection>().terrorskin = terrorskin;
                break;
            case 3: case 4: case 5:
                new GameObject("Light Nuke").AddComponent<LightNuke>();
                new GameObject("Lightning Pool").AddComponent<LightningPool>();
                foreach (float health in new[] { 50f, 5000f, 20000f })
                    new GameObject("Monster " + health).AddComponent<MonsterHealth>().health = health;
                break;
            default:
                Console.WriteLine("Scene " + Application.loadedLevel + " is empty here");
                break;
        }
    }

    static void MainMenu()
    {
        GameObject camera = new GameObject("Main Camera");
        // Camera.main finds this camera, and through it the FMOD emitter's parameters.
        camera.AddComponent<Camera>();
        camera.AddComponent<FMOD_StudioEventEmitter>();
        GUITexture background = new GameObject("Background").AddComponent<GUITexture>();
        background.texture = new Texture { name = "menu" };
        background.pixelInset = new Rect(-512, -384, 1024, 768);
        GUITexture glow = new GameObject("Glow").AddComponent<GUITexture>();
        glow.texture = new Texture { name = "glow" };
        GameObject menuObject = new GameObject("Menu");
        menuObject.AddComponent<AudioSource>();
        Menu menu = menuObject.AddComponent<Menu>();
        menu.MainMenu = background;
        menu.MainMenuGlow = glow;
        menu.creepyTexture = new Texture { name = "creepy" };
        menu.terrorskin = terrorskin;
        menu.titleFont = new Font();
        menu.originalUI = originalUI;
        // Adding it runs Awake, which stores it in OptionsManagerOld.instance.
        new GameObject("Options").AddComponent<OptionsManagerOld>();
    }

    // The tower selector's own script is not here: as its caller, this prints what it would read.
    static void TowerSelector()
    {
        new GameObject("Tower Selector").AddComponent<LevelInfoTS>();
        int wanted = PlayerPrefs.GetInt("IntLevelWanted");
        Console.WriteLine("CameFrom: " + PlayerPrefs.GetString("CameFrom") + ", IntLevelWanted: " + wanted);
        try
        {
            // A level number without an entry throws KeyNotFoundException, caught here so reading
            // commands goes on.
            string name = LevelInfoTS.GetLevelName(wanted);
            Console.WriteLine("Level " + name + ", towers: " + string.Join(", ", LevelInfoTS.GetAvailableTowers(name)));
        }
        catch (KeyNotFoundException e)
        {
            Console.WriteLine(e.Message);
        }
    }
}
