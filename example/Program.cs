// Starts the game as Unity would: registers the two scenes, loads the menu and runs frames. Each
// line read is a player's or the host's act, after which a frame runs and what the screen shows,
// where it changed, is printed; the stand-ins print sounds, addresses, ads and purchases themselves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static Dictionary<string, string> screen = new Dictionary<string, string>();

    /// <summary>The one argument, if given, is the file of saved values; else it lies in the user's home.</summary>
    public static void Main(string[] args)
    {
        string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        PlayerPrefs.path = args.Length > 0 ? args[0] : Path.Combine(home, ".sniper_game_prefs");
        Scenes.Register();
        SceneManager.LoadScene("menu");
        Engine.RunFrame();
        Show();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                Act(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("can't read that line: " + e.Message);
                continue;
            }
            Show();
        }
    }

    static void Act(string[] words)
    {
        if (words[0] == "wait")
        {
            for (int frames = (int)(Number(words[1]) * 60); frames > 0 && !Application.quitRequested; frames--) Engine.RunFrame();
            return;
        }
        if (words[0] == "touch")
        {
            var delta = words.Length > 6 ? new Vector2(Number(words[5]), Number(words[6])) : new Vector2();
            Input.touches = new[] { new Touch { fingerId = int.Parse(words[1]), phase = Enum.Parse<TouchPhase>(words[2], true),
                position = new Vector2(Number(words[3]), Number(words[4])), deltaPosition = delta } };
            Engine.RunFrame();
            Input.touches = new Touch[0];
            return;
        }
        var target = GameObject.Find(words[0] == "press" ? words[1] : words[0]);
        if (target == null)
        {
            Console.WriteLine("no object " + (words[0] == "press" ? words[1] : words[0]));
        }
        else if (words[0] == "press")
        {
            // A press comes with the finger that makes it, so it takes effect in the frame of the next touch.
            target.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
            return;
        }
        else if (words.Length > 2)
        {
            target.SendMessage(words[1], Argument(words[2]));
        }
        else
        {
            target.SendMessage(words[1]);
        }
        Engine.RunFrame();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static object Argument(string word)
    {
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole)) return whole;
        if (word.Contains('.') && float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float part)) return part;
        return word;
    }

    /// <summary>Prints what changed on screen: objects shown or hidden, words, fills, icons, views and animations.</summary>
    static void Show()
    {
        var now = new Dictionary<string, string>();
        foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            now[obj.name] = "shown";
            if (obj.GetComponent<Text>() is Text text) now[obj.name + " reads"] = text.text;
            if (obj.GetComponent<Image>() is Image image && image.fillAmount < 1) now[obj.name + " filled"] = image.fillAmount.ToString("0.###");
            if (obj.GetComponent<Image>()?.sprite is Sprite sprite) now[obj.name + " icon"] = sprite.name;
            if (obj.GetComponent<Camera>() is Camera camera) now[obj.name + " field of view"] = camera.fieldOfView.ToString("0.#");
            if (obj.GetComponent<MouseLook>() != null) now[obj.name + " turned"] = obj.transform.localEulerAngles.ToString();
            if (obj.GetComponent<Animator>() is Animator animator && animator.bools.ContainsValue(true))
            {
                now[obj.name + " animates"] = string.Join(", ", animator.bools.Where(b => b.Value).Select(b => b.Key));
            }
        }
        foreach (var key in now.Keys.Where(k => !screen.TryGetValue(k, out string was) || was != now[k])) Console.WriteLine(key + ": " + now[key]);
        foreach (var key in screen.Keys.Where(k => screen[k] == "shown" && !now.ContainsKey(k))) Console.WriteLine(key + ": hidden");
        screen = now;
    }
}
