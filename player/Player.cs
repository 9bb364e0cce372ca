// The player: the host's part of the engine stand-in. It builds the game's scenes in code (Scenes.cs),
// starts at "Splash" or at the scene named as its argument, and runs frames on commands from standard
// input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        // With no argument the game starts at Splash; a first argument names any registered scene
        // to start at instead.
        Run(Console.In, args.Length > 0 ? args[0] : "Splash");
    }

    public static void Run(TextReader input, string start)
    {
        // Reset must run first. It clears the objects and the time, sets persistentDataPath and
        // loads PlayerPrefs from that path, so the scenes built next read the saved settings. The
        // path is PERSISTENT_DATA_PATH, or else a persistent folder in the working directory.
        Engine.Reset(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent"));
        Scenes.Register();
        Engine.Open(start);
        string line;
        // Quit is checked before each read, so no line is consumed after the game quits. Each line
        // splits into at most three words, so the last word keeps its spaces.
        while (!Engine.quit && (line = input.ReadLine()) != null)
            Command(line.Split(' ', 3));
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames of Engine.Step: wait 1 runs 1 / 0.02 = 50 frames and
                // stops early if the game quits. Like show, it returns without the extra frame
                // below.
                for (int frames = (int)Math.Round(Number(words[1]) / Engine.Step); frames > 0 && !Engine.quit; frames--)
                    Engine.Frame();
                return;
            case "show":
                Show();
                return;
            case "click":
                // The optional count picks the nth object of that name, counting from 1.
                Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                break;
            case "type":
                // The typed text is the rest of the line, spaces included; with no text the field
                // is set to an empty string.
                Named(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                break;
            case "tap":
                Input.Tap(Number(words[1]), Number(words[2]));
                break;
            case "gyro":
                // The three-way split leaves the quaternion's last components in one word, so they
                // are joined and split again: gyro 0 0 0.7 0.7 gives the four numbers x, y, z, w.
                float[] q = string.Join(" ", words.Skip(1)).Split(' ').Select(Number).ToArray();
                Input.gyro.attitude = new Quaternion(q[0], q[1], q[2], q[3]);
                break;
            case "nogyro":
                SystemInfo.supportsGyroscope = false;
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", words));
                return;
        }
        // One frame follows each input so that the scripts' Update sees it before Engine.Frame
        // ends by resetting Input.
        Engine.Frame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Objects are searched in creation order; the result is null when fewer than n objects share
    /// the name.
    /// </summary>
    static GameObject Named(string name, int n = 1) => Engine.Objects.Where(o => o.name == name).Skip(n - 1).FirstOrDefault();

    static void Click(string name, int n)
    {
        Button button = Named(name, n)?.GetComponent<Button>();
        if (button == null)
            Console.WriteLine($"no button {name} {n}");
        else if (!button.interactable)
            Console.WriteLine($"{name} is locked: the click is ignored");
        else
            button.onClick.Invoke();
    }

    /// <summary>The scene's name, then each object that has something to show.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject o in Engine.Objects)
        {
            string shown = "";
            Text text = o.GetComponent<Text>();
            if (text != null && text.enabled)
                shown += $" \"{text.text}\"";
            Image image = o.GetComponent<Image>();
            if (image != null && image.enabled)
                shown += $" sprite {SpriteName(image.sprite)} {image.color}";
            if (o.GetComponent<Animator>()?.state is string state)
                shown += " animator " + state;
            if (o.transform.localPosition != new Vector3(0, 0, 0))
                shown += " position " + o.transform.localPosition;
            if (o.transform.localScale != new Vector3(1, 1, 1))
                shown += " scale " + o.transform.localScale;
            // It is compared with false so that an object with no Button is not shown as locked.
            if (o.GetComponent<Button>()?.interactable == false)
                shown += " locked";
            if (shown != "")
                Console.WriteLine(o.name + shown);
        }
    }

    /// <summary>
    /// A sprite with no name is shown by its texture size, as in 512x512.
    /// </summary>
    static string SpriteName(Sprite sprite) =>
        sprite == null ? "none" : sprite.name != "" ? sprite.name : $"{sprite.texture.width}x{sprite.texture.height}";
}
