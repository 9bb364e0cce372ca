using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

// Engine state is static: the tests run one at a time, each with a fresh persistentDataPath.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the player on commands, as a user would, and hands back what it printed.</summary>
class Game
{
    public readonly string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());

    public const string ToMenu = "wait 6\n";

    public string Run(string commands, string scene = "Splash")
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Player.Run(new StringReader(commands), scene);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Stores settings before a run, as an earlier run would have.</summary>
    public void Store(params (string key, object value)[] prefs)
    {
        Engine.Reset(dir);
        foreach ((string key, object value) in prefs)
            if (value is int number)
                PlayerPrefs.SetInt(key, number);
            else
                PlayerPrefs.SetString(key, (string)value);
    }

    /// <summary>Each `show` of the output, in order.</summary>
    public static string[] Shows(string output) => output.Split("scene ").Skip(1).ToArray();

    public static int Count(string output, string line) => Regex.Matches(output, Regex.Escape(line)).Count;
}
