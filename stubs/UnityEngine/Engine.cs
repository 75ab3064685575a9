// Stand-in for the game engine's player loop: the running scene, the frame, invokes, destroys, level
// loads and the device's input as the host sets it. The engine is the host and is not rebuilt: this
// plain replacement only lets the game's scripts run, driven by the host program in example/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One GUI call of a frame: its kind, rect and text, texture or style name.</summary>
    public class DrawCall
    {
        public string kind;
        public Rect rect;
        public string what;

        public override string ToString()
        {
            return kind + " " + rect + " " + what;
        }
    }

    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool layingOut;
        static int pendingLevel = -1;
        internal static float time;

        /// <summary>Where print, Debug, sounds, URLs, quits, scene loads and script exceptions are written.</summary>
        public static TextWriter console = TextWriter.Null;
        /// <summary>The build list: scene names by index, and the host's code that lays a scene out.</summary>
        public static string[] levelNames = new string[0];
        public static Action<int> layOut = index => { };
        public static bool quit;

        // Input for the next frame only.
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector2? click;
        public static readonly List<Touch> touches = new List<Touch>();
        internal static bool clickTaken;
        // Input held until changed.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;
        public static RuntimePlatform platform;

        public static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
        /// <summary>Every GUI call of the last frame.</summary>
        public static readonly List<DrawCall> drawn = new List<DrawCall>();

        public static IReadOnlyList<GameObject> Scene
        {
            get { return scene; }
        }

        public static IReadOnlyList<Component> Components(GameObject go)
        {
            return go.components;
        }

        /// <summary>Clears the scene and every engine setting, as a fresh launch.</summary>
        public static void Reset()
        {
            Unload();
            prefs.Clear();
            axes.Clear();
            ClearInput();
            acceleration = new Vector3(0, 0, 0);
            // Fixed to LinuxPlayer until the host's platform command changes it; Unity reports the
            // platform it actually runs on.
            platform = RuntimePlatform.LinuxPlayer;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            GUI.skin = null;
            drawn.Clear();
            quit = false;
            pendingLevel = -1;
            time = 0;
        }

        /// <summary>A GameObject kept out of the scene, only to be cloned.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Load(int index)
        {
            Unload();
            Application.loadedLevel = index;
            Application.loadedLevelName = levelNames[index];
            console.WriteLine("load " + index + " " + levelNames[index]);
            layingOut = true;
            try
            {
                layOut(index);
            }
            finally
            {
                layingOut = false;
            }
            foreach (GameObject go in scene.ToList())
            {
                Wake(go, false);
            }
        }

        static void Unload()
        {
            foreach (GameObject go in scene)
            {
                Remove(go);
            }
            scene.Clear();
            invokes.Clear();
            destroys.Clear();
        }

        public static void Frame()
        {
            // deltaTime is a fixed 0.02 s times timeScale here, not the measured frame time Unity
            // uses, and Frame calls no FixedUpdate.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (Component c in Live())
            {
                if (!c.started && Running(c))
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            Each("Update");
            foreach (var invoke in invokes.Where(i => i.Item3 <= time).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.Item1)
                {
                    Call(invoke.Item1, invoke.Item2);
                }
            }
            Each("LateUpdate");
            drawn.Clear();
            clickTaken = false;
            // OnGUI runs once a frame here; Unity calls it once for each GUI event, several times
            // a frame.
            Each("OnGUI");
            // Destroyed objects and components get no OnDisable or OnDestroy here, and neither do
            // those cleared by Unload; Unity calls both.
            foreach (var destroy in destroys.Where(d => d.Item2 <= time).ToList())
            {
                destroys.Remove(destroy);
                Object obj = destroy.Item1;
                if (obj is GameObject)
                {
                    scene.Remove((GameObject)obj);
                    Remove((GameObject)obj);
                }
                else if (obj is Component)
                {
                    ((Component)obj).gameObject.components.Remove((Component)obj);
                }
                obj.destroyed = true;
            }
            ClearInput();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        static void ClearInput()
        {
            keys.Clear();
            click = null;
            touches.Clear();
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.inScene = false;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
        }

        static List<Component> Live()
        {
            return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToList();
        }

        static bool Running(Component c)
        {
            return c.awake && !c.destroyed && c.isEnabled && c.gameObject.activeInHierarchy;
        }

        static void Each(string method)
        {
            foreach (Component c in Live())
            {
                if (c.started && Running(c))
                {
                    Call(c, method);
                }
            }
        }

        internal static void Add(GameObject go)
        {
            scene.Add(go);
            go.inScene = true;
            Wake(go, false);
        }

        /// <summary>Awake, then OnEnable, for the components not yet awake; OnEnable for all when the object was activated.</summary>
        internal static void Wake(GameObject go, bool activated)
        {
            if (layingOut || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToList())
            {
                bool first = !c.awake;
                c.awake = true;
                if (first)
                {
                    Call(c, "Awake");
                }
                if ((first || activated) && c.isEnabled)
                {
                    Call(c, "OnEnable");
                }
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj)
            {
                destroys.Add(Tuple.Create(obj, time + t));
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float t)
        {
            invokes.Add(Tuple.Create(target, method, time + t));
        }

        /// <summary>Calls the method on every awake component of the object that has it; false when none has.</summary>
        internal static bool Broadcast(GameObject go, string method, object[] args)
        {
            bool found = false;
            foreach (Component c in go.components.ToList())
            {
                if (c.awake && Find(c.GetType(), method, args.Length) != null)
                {
                    found = true;
                    Call(c, method, args);
                }
            }
            return found;
        }

        /// <summary>A contact between two objects of the scene, as the engine's physics reports it: a sees the normal, b its reverse.</summary>
        public static void Collide(GameObject a, GameObject b, Vector3 normal, bool enter)
        {
            // Contacts happen only when the host calls this, since no physics runs here; Unity's
            // physics finds contacts itself and also sends OnCollisionStay.
            string method = enter ? "OnCollisionEnter" : "OnCollisionExit";
            Broadcast(a, method, new object[] { new Collision(b, normal) });
            Broadcast(b, method, new object[] { new Collision(a, -normal) });
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            MethodInfo info = Find(c.GetType(), method, args.Length);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                console.WriteLine("exception in " + c.GetType().Name + "." + method + ": " + inner.GetType().Name + ": " + inner.Message);
            }
        }

        static MethodInfo Find(Type type, string method, int parameters)
        {
            string key = type.FullName + "." + method + "/" + parameters;
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
            {
                for (Type t = type; t != null && info == null && t.Namespace != "UnityEngine"; t = t.BaseType)
                {
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == parameters);
                }
                methods[key] = info;
            }
            return info;
        }

        internal static void RequestLoad(int index)
        {
            pendingLevel = index;
        }

        internal static void Hear(AudioClip clip)
        {
            if (clip && AudioListener.volume > 0 && !AudioListener.pause)
            {
                console.WriteLine("sound " + clip.name);
            }
        }

        /// <summary>Reads PlayerPrefs from a file of lines: key, tab, int or string, tab, value.</summary>
        public static void LoadPrefs(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3)
                {
                    prefs[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
                }
            }
        }

        /// <summary>
        /// PlayerPrefs live in memory here and reach a file only when the host calls LoadPrefs or
        /// SavePrefs; Unity stores them on its own.
        /// </summary>
        public static void SavePrefs(string path)
        {
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }
}
