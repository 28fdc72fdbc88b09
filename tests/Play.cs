using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine stand-in keeps one world in statics, as Unity does.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes as the program does, with what the stand-ins print kept in log.</summary>
static class Play
{
    public static StringWriter log;

    /// <summary>A first launch of the scene, after saved sets what is already saved; the level is reached through the menu.</summary>
    public static void Start(string scene, Action saved = null)
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sniper_game_test_prefs");
        PlayerPrefs.DeleteAll();
        saved?.Invoke();
        Time.timeScale = 1f;
        main_menu_1.mission_no = 0;
        GameManager1.make_weapon_selection = read_date.dev_release = Application.quitRequested = false;
        Console.SetOut(log = new StringWriter());
        Scenes.Register();
        if (scene == "1") SceneManager.LoadScene("menu");
        SceneManager.LoadScene(scene);
        Engine.RunFrame();
    }

    public static void Wait(float seconds)
    {
        for (int frames = (int)(seconds * 60); frames > 0; frames--) Engine.RunFrame();
    }

    public static GameObject O(string name) => GameObject.Find(name);

    public static bool Shown(string name) => O(name).activeInHierarchy;

    public static string Reads(string name) => O(name).GetComponent<Text>().text;

    /// <summary>A button press: the message, then the frame.</summary>
    public static void Send(string name, string message, object value = null)
    {
        if (value == null) O(name).SendMessage(message); else O(name).SendMessage(message, value);
        Engine.RunFrame();
    }

    public static void Finger(int id, TouchPhase phase, float y, float dx = 0, float dy = 0)
    {
        Input.touches = new[] { new Touch { fingerId = id, phase = phase, position = new Vector2(100, y), deltaPosition = new Vector2(dx, dy) } };
        Engine.RunFrame();
        Input.touches = new Touch[0];
    }
}
