using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// The engine's state is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays commands through the example's host and reads its transcript.</summary>
static class Play
{
    /// <summary>Dismisses a mission's opening briefing.</summary>
    public const string Briefed = "frame\nkey Space\nframe\n";
    public const string Takeoff = Briefed + "touch Began 1090 110\nwait 6.5\n";
    public static readonly string Climb = "touch Began 113 114 1\nframe\n"
        + string.Concat(Enumerable.Repeat("touch Stationary 113 114 1\nframe\n", 10)) + "touch Ended 113 114 1\nwait 1\n";
    /// <summary>Parked on the pad at build index 2, the squad sets out.</summary>
    public const string Landed = Briefed + "collide Gunship Pad\nframe\n";
    /// <summary>The squad is back and the sea briefing dismissed.</summary>
    public const string Aboard = Landed + "wait 12\nkey Space\nframe\n";
    public const string Drop = "click 1100 470\nframe\nwait 1\n";
    /// <summary>Forward on the keys at a sixth of full speed, 5.</summary>
    public const string Slow = "axis Vertical 0.1667\n";

    public static string Gunship(string scene, string commands, params string[] prefs)
    {
        return Run("gunship", scene, commands, prefs);
    }

    public static string Hunt(string scene, string commands, params string[] prefs)
    {
        return Run("hunt", scene, commands, prefs);
    }

    /// <summary>prefs: "key type value" (type int or string), read as from a saved launch.</summary>
    static string Run(string game, string scene, string commands, string[] prefs)
    {
        string file = null;
        if (prefs.Length > 0)
        {
            file = Path.GetTempFileName();
            File.WriteAllLines(file, prefs.Select(p => Regex.Replace(p, "^(\\S+) (\\S+) ", "$1\t$2\t")));
        }
        StringWriter output = new StringWriter();
        Host.Run(game, scene, commands.Split('\n'), output, file);
        return output.ToString();
    }

    /// <summary>The value after the last "key=" of the transcript.</summary>
    public static string Last(string output, string key)
    {
        return Values(output, key).Last();
    }

    /// <summary>The value after the first "key=" of the transcript.</summary>
    public static string First(string output, string key)
    {
        return Values(output, key).First();
    }

    static IEnumerable<string> Values(string output, string key)
    {
        return Regex.Matches(output, Regex.Escape(key) + "=([^,\\n]*)").Select(m => m.Groups[1].Value.Trim());
    }

    public static float Number(string value)
    {
        return float.Parse(value, CultureInfo.InvariantCulture);
    }

    /// <summary>The first position and rotation an inspect of the object wrote.</summary>
    public static float[] Position(string output, string name)
    {
        Match m = Regex.Match(output, "  " + Regex.Escape(name) + ": .*position \\(([^)]*)\\), rotation \\(([^)]*)\\)");
        return (m.Groups[1].Value + ", " + m.Groups[2].Value).Split(", ").Select(Number).ToArray();
    }

    /// <summary>The transcript after the last echo of the command.</summary>
    public static string After(string output, string command)
    {
        return output.Substring(output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal));
    }
}
