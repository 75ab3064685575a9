// The host's part, played here in place of the game engine's player: it starts a game at a scene of
// its build list (Scenes), runs frames and feeds the device's input from typed commands, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Takes "--prefs FILE" out of the words wherever it stands, then reads the game and the
    /// optional scene by position: "hunt --prefs p.txt 3" leaves ["hunt", "3"] with prefs "p.txt".
    /// A trailing "--prefs" with no file after it stays among the words. An unknown game returns 2
    /// before anything runs.
    /// </summary>
    public static int Main(string[] args)
    {
        List<string> words = args.ToList();
        string prefs = null;
        int at = words.IndexOf("--prefs");
        if (at >= 0 && at + 1 < words.Count)
        {
            prefs = words[at + 1];
            words.RemoveRange(at, 2);
        }
        if (words.Count < 1 || Scenes.BuildList(words[0]) == null)
        {
            Console.Error.WriteLine("usage: GAME [SCENE] [--prefs FILE], GAME gunship or hunt");
            return 2;
        }
        Run(words[0], words.Count > 1 ? words[1] : null, ReadLines(Console.In), Console.Out, prefs);
        return 0;
    }

    /// <summary>
    /// Yields each line as it is read instead of reading all input first, so Run acts on typed
    /// commands one by one and stops reading once it breaks on quit.
    /// </summary>
    static IEnumerable<string> ReadLines(TextReader reader)
    {
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            yield return line;
        }
    }

    /// <summary>Starts the game at the scene (a name or an index; null for the game's first) and plays the command lines.</summary>
    public static void Run(string game, string scene, IEnumerable<string> lines, TextWriter output, string prefsFile = null)
    {
        // Reset comes first so nothing from an earlier Run survives, and LoadPrefs has to follow
        // it because Reset clears the prefs.
        Engine.Reset();
        Engine.console = output;
        Engine.levelNames = Scenes.BuildList(game);
        // Captures the game so Engine.Load can lay out any index later, including levels the
        // scripts ask for.
        Engine.layOut = index => Scenes.LayOut(game, index);
        if (prefsFile != null)
        {
            Engine.LoadPrefs(prefsFile);
        }
        int start;
        // A scene that parses as an integer is taken as an index; otherwise null picks the game's
        // first scene and a name is looked up in the build list, giving -1 when absent. For
        // gunship, "riddle" gives 9 and null gives 1.
        if (!int.TryParse(scene, out start))
        {
            start = scene == null ? Scenes.First(game) : Array.IndexOf(Engine.levelNames, scene);
        }
        // Catches an unknown name (-1) as well as an index past the list, such as 19 for hunt,
        // whose list holds 0 to 18.
        if (start < 0 || start >= Engine.levelNames.Length)
        {
            output.WriteLine("no scene " + scene + " in " + game);
            return;
        }
        // Loading lays the scene out and wakes it, but Start and Update wait for the first frame a
        // command runs.
        Engine.Load(start);
        foreach (string raw in lines)
        {
            // Text from the first # on is dropped, and lines left empty are skipped without an
            // echo.
            string line = raw.Split('#')[0].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            output.WriteLine("> " + line);
            // Only input errors are reported and skipped: a bad number gives FormatException, an
            // unknown enum or object name ArgumentException, a missing word
            // IndexOutOfRangeException. Any other exception ends Run, and the prefs are then not
            // saved.
            try
            {
                Do(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), output);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                output.WriteLine("cannot do that: " + e.Message);
            }
            if (Engine.quit)
            {
                break;
            }
        }
        if (prefsFile != null)
        {
            Engine.SavePrefs(prefsFile);
        }
    }

    static void Do(string[] w, TextWriter output)
    {
        switch (w[0])
        {
            case "wait":
                // Seconds become whole frames of Engine.FrameTime: "wait 1" runs 50 frames, while
                // "wait 0.005" rounds 0.25 down to none.
                Frames((int)Math.Round(Number(w[1]) / Engine.FrameTime));
                break;
            case "frame":
                Frames(1);
                break;
            case "key":
                // Keys, clicks and touches last for one frame only, since Frame clears them at its
                // end, so they must come just before the frame or wait that should see them.
                Engine.keys.Add(Parse<KeyCode>(w[1]));
                break;
            case "click":
                Engine.click = new Vector2(Number(w[1]), Number(w[2]));
                break;
            case "touch":
                // Enum names match without regard to case, and the finger id is an optional fifth
                // word, else 0: "touch began 100 200" is finger 0 in phase Began.
                Engine.touches.Add(new Touch { phase = Parse<TouchPhase>(w[1]), position = new Vector2(Number(w[2]), Number(w[3])), fingerId = w.Length > 4 ? (int)Number(w[4]) : 0 });
                break;
            case "axis":
                Engine.axes[w[1]] = Number(w[2]);
                break;
            case "tilt":
                Engine.acceleration = Vector(w, 1);
                break;
            case "platform":
                Engine.platform = Parse<RuntimePlatform>(w[1]);
                break;
            case "collide":
            case "leave":
                // A normal is read only when three numbers follow the two names; anything shorter
                // uses Vector3.up. The command word itself decides enter (collide) or exit
                // (leave).
                Engine.Collide(Named(w[1]), Named(w[2]), w.Length > 5 ? Vector(w, 3) : Vector3.up, w[0] == "collide");
                break;
            case "send":
                Named(w[1]).SendMessage(w[2]);
                break;
            case "show":
                Engine.drawn.ForEach(call => output.WriteLine("  " + call));
                break;
            case "inspect":
                Inspect(Named(w[1]), output);
                break;
            case "prefs":
                foreach (var pref in Engine.prefs)
                {
                    output.WriteLine("  " + pref.Key + " = " + Format(pref.Value, 0));
                }
                break;
            case "quit":
                Engine.quit = true;
                break;
            default:
                output.WriteLine("unknown command: " + w[0]);
                break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }

    static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same under any system locale; a comma decimal
        // fails with FormatException.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static Vector3 Vector(string[] w, int from)
    {
        return new Vector3(Number(w[from]), Number(w[from + 1]), Number(w[from + 2]));
    }

    static T Parse<T>(string word) where T : struct
    {
        return (T)Enum.Parse(typeof(T), word, true);
    }

    static GameObject Named(string name)
    {
        // Searches the whole scene list, inactive objects included; with duplicate names only the
        // first is reachable.
        GameObject go = Engine.Scene.FirstOrDefault(g => g.name == name);
        if (go == null)
        {
            throw new ArgumentException("no object named " + name);
        }
        return go;
    }

    static void Inspect(GameObject go, TextWriter output)
    {
        output.WriteLine("  " + go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", tag " + go.tag
            + ", position " + go.transform.position + ", rotation " + go.transform.localEulerAngles);
        foreach (Component c in Engine.Components(go).Where(c => !(c is Transform)))
        {
            Behaviour behaviour = c as Behaviour;
            // Public fields of the component's type and its bases, static ones included, minus
            // those declared on UnityEngine.Object; a static field is read with a null target.
            IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.DeclaringType != typeof(UnityEngine.Object))
                .Select(f => f.Name + "=" + Format(f.GetValue(f.IsStatic ? null : c), 0));
            output.WriteLine("  " + c.GetType().Name + (behaviour == null ? "" : behaviour.enabled ? " (enabled)" : " (disabled)")
                + ": " + string.Join(", ", fields));
        }
    }

    /// <summary>A value as inspect writes it: objects by name, arrays and plain objects written out.</summary>
    static string Format(object value, int depth)
    {
        UnityEngine.Object asset = value as UnityEngine.Object;
        if (asset != null || value == null)
        {
            return asset ? asset.name : "null";
        }
        if (value is string)
        {
            return "\"" + value + "\"";
        }
        if (value is IEnumerable)
        {
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(v => Format(v, depth + 1))) + "]";
        }
        Type type = value.GetType();
        // Primitives, enums and Unity types use their own text, as does anything nested deeper
        // than two levels; floats are rounded to three places, so 1.23456 prints 1.235.
        if (type.IsPrimitive || type.IsEnum || type.Namespace == "UnityEngine" || depth > 2)
        {
            return Convert.ToString(value is float ? Math.Round((float)value, 3) : value, CultureInfo.InvariantCulture);
        }
        // Any other object is written as its public instance fields, each formatted one level
        // deeper, e.g. an InvBaseItem as {id16=1, name="Sword", ...}.
        return "{" + string.Join(", ", type.GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Select(f => f.Name + "=" + Format(f.GetValue(value), depth + 1))) + "}";
    }
}
