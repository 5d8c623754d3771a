// The start: builds the objects that the scenes would hold, runs the frames and hands the player's
// taps, one a line from standard input, to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Public fields are the handles that taps and tests use; Build replaces every one of them, so a
/// handle taken before a scene load points at an object no longer in GameObject.all.
/// </summary>
public class Host
{
    public GamePlay game;
    public AudioController sound;
    public HoldToStart startBar;
    public Deactivate store;
    public RCC_UIController speed, brake;
    public RCC_Camera camera;
    GameObject[] buttons;

    public Host() => Build();

    /// <summary>
    /// Returns its argument, so an object can be made and switched off inside one expression.
    /// </summary>
    static GameObject Off(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    // Builds the objects anew, so that their Start runs again with the saved settings.
    void Build()
    {
        // Emptying the list drops the previous scene's objects from frames and from Find, and
        // clearing the request keeps Tap from loading again right after this build.
        GameObject.all.Clear();
        SceneManager.requested = null;
        // With nothing saved the level reads as the empty string, so every build starts from at
        // least level 1.
        if (PlayerPrefs.GetString("Level") == "")
            PlayerPrefs.SetString("Level", "1");

        GameObject canvas = new GameObject("Canvas");
        game = canvas.AddComponent<GamePlay>();
        game.Ground = new GameObject("Ground");
        game.Ground.AddComponent<Renderer>();
        game.groundTextures = Enumerable.Range(0, 4).Select(i => new Texture { name = "Ground " + i }).ToArray();
        // Buttons are named "1" to "20", and Levels skips button 1, so Levels[0] is button "2".
        // That lines it up with LockedLevels, which runs "Locked 2" to "Locked 20" (start 2, count
        // 19).
        buttons = Enumerable.Range(1, 20).Select(n => new GameObject("" + n)).ToArray();
        game.Levels = buttons.Skip(1).ToArray();
        game.LockedLevels = Enumerable.Range(2, 19).Select(n => new GameObject("Locked " + n)).ToArray();
        game.HelpGameObjects = Enumerable.Range(1, 20).Select(n => Off(new GameObject("Help " + n))).ToArray();

        new GameObject("Controls").tag = "Player";
        camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<RCC_Camera>();
        GameObject ui = new GameObject("UI") { tag = "UI" };
        for (int i = 0; i < 4; i++)
            new GameObject(i < 3 ? "UI " + i : "Pause Panel").transform.SetParent(ui.transform);
        Off(ui.transform.GetChild(3).gameObject);
        new GameObject("AdManager").AddComponent<Admanager>();

        GameObject toggle = new GameObject("Sound");
        toggle.AddComponent<Image>();
        toggle.AddComponent<Toggle>();
        sound = toggle.AddComponent<AudioController>();
        sound.On = new Sprite { name = "Sound On" };
        sound.Off = new Sprite { name = "Sound Off" };
        sound.audio = canvas.AddComponent<AudioSource>();

        startBar = new GameObject("Start Bar").AddComponent<HoldToStart>();
        startBar.img = startBar.gameObject.AddComponent<Image>();
        startBar.start = startBar.gameObject.AddComponent<CanvasGroup>();
        startBar.LoadingScreen = Off(new GameObject("Loading Screen"));

        store = new GameObject("Store").AddComponent<Deactivate>();
        store.btnRemoveads = new GameObject("Remove Ads").AddComponent<Button>();
        store.btnUnlocklevel = new GameObject("Unlock Levels").AddComponent<Button>();

        speed = new GameObject("Speed Pedal").AddComponent<RCC_UIController>();
        brake = new GameObject("Brake").AddComponent<RCC_UIController>();
        brake.gameObject.AddComponent<AutoBraker>().SpeedButton = speed.gameObject;
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // Play(0) still plays one frame, its minimum, so every script gets Awake, OnEnable and
        // Start before the first tap.
        Time.Play(0);
    }

    public void Tap(string tap)
    {
        // Main passes only lines with non-blank text, so words[0] exists. A missing or unreadable
        // second word leaves seconds at 0, and a wait of 0 still plays one frame.
        string[] words = tap.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float.TryParse(words.ElementAtOrDefault(1), out float seconds);
        switch (words[0])
        {
            case "sound":
                sound.GetComponent<Toggle>().isOn = !sound.GetComponent<Toggle>().isOn;
                sound.AudioControl();
                break;
            case "hold":
                // The frames played between Down and UP are the hold, so "hold 0.5" holds for 30
                // frames.
                startBar.Down();
                Time.Play(seconds);
                startBar.UP();
                break;
            case "level":
                // The number picks a button by position: "level 3" gives index 2, which is button
                // "3", and "level 3.7" truncates to 3. Level 0, or any number past 20, gives null.
                GameObject button = buttons.ElementAtOrDefault((int)seconds - 1);
                if (button == null || !button.activeSelf)
                    Console.WriteLine(tap + ": not there to tap");
                else
                {
                    EventSystem.current.currentSelectedGameObject = button;
                    game.SaveSelectedLevel();
                }
                break;
            case "pause": game.Pause(); break;
            case "resume": game.Resume(); break;
            case "restart": game.Restart(); break;
            case "next": game.nextlevel(); break;
            case "menu": game.MainMenu(); break;
            case "skip": game.Skip(); break;
            case "help": game.Help(); break;
            case "speed":
                speed.pressing = true;
                Time.Play(seconds);
                speed.pressing = false;
                break;
            case "wait": Time.Play(seconds); break;
            default: Console.WriteLine(tap + ": unknown tap"); break;
        }
        // A load asked for during the tap takes effect only now, after the tap, by rebuilding
        // every object.
        if (SceneManager.requested != null)
        {
            Console.WriteLine("scene " + SceneManager.requested + " loaded");
            Build();
        }
    }

    // A line for each thing the player sees or the game saves, so that a tap's changes can be shown.
    List<string> State()
    {
        // Each object gives one "name on/off" line. The unlocked list checks keys Level2 to
        // Level21, since Range(2, 20) counts twenty numbers from 2.
        return GameObject.all.Select(o => o.name + (o.activeSelf ? " on" : " off")).Concat(new[] {
            "time scale " + Time.timeScale,
            "saved Level " + PlayerPrefs.GetString("Level") + ", Audio " + PlayerPrefs.GetString("Audio"),
            "unlocked levels:" + string.Concat(Enumerable.Range(2, 20).Where(n => PlayerPrefs.GetString("Level" + n) != "").Select(n => " " + n)),
            "ground texture " + game.Ground.GetComponent<Renderer>().material.mainTexture.name,
            "music " + (sound.audio.mute ? "muted" : "playing"),
            "brake " + (brake.pressing ? "held" : "released") }).ToList();
    }

    static void Main()
    {
        Host host = new Host();
        List<string> before = new List<string>();
        // The first pass, with the empty string, prints the whole starting state. The loop ends
        // when ReadLine returns null at the end of input.
        for (string tap = ""; tap != null; tap = Console.ReadLine())
        {
            if (tap.Trim() != "")
                host.Tap(tap);
            List<string> after = host.State();
            // Only lines that are new or changed since the last tap are printed. A line that
            // vanished prints nothing, and neither does a line equal to one that was already
            // there.
            foreach (string change in after.Except(before))
                Console.WriteLine("  " + change);
            before = after;
        }
    }
}
