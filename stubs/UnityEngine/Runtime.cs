// Stand-in for Unity's runtime services as src/ calls them: Time, Screen, Input, Application,
// Debug, PlayerPrefs (one file under persistentDataPath), Resources (placeholder prefabs) and the
// yield instructions. Written for this project; each service reports what it does on stdout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here so a test can choose the screen size; Unity's Screen.width and
        /// Screen.height are read-only.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly Queue<Touch?> frames = new Queue<Touch?>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount { get { return frames.Count > 0 && frames.Peek() != null ? 1 : 0; } }

        /// <summary>
        /// The index is ignored here: any index returns the current touch. Unity throws for an
        /// index at or above touchCount.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            if (touchCount == 0) throw new ArgumentException("Index out of bounds.");
            return frames.Peek().Value;
        }

        /// <summary>The host queues one touch state a frame; the frame call moves on to the next.</summary>
        public static void QueueTouch(TouchPhase phase, float x, float y)
        {
            frames.Enqueue(new Touch { phase = phase, position = new Vector2(x, y) });
            if (frames.Count == 1) mousePosition = new Vector3(x, y, 0);
        }

        public static bool HasQueuedTouches { get { return frames.Count > 0; } }

        internal static void Advance()
        {
            if (frames.Count > 0) frames.Dequeue();
            if (frames.Count > 0 && frames.Peek() != null)
                mousePosition = frames.Peek().Value.position;
        }

        internal static void Clear() { frames.Clear(); mousePosition = Vector3.zero; }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
        Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
    }

    public static class Application
    {
        internal static readonly List<string> pendingShots = new List<string>();

        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "catcolle");
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool isShowingSplashScreen { get { return false; } }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        /// <summary>The renderer's stand-in: a blank PNG of the screen's size, written at the end of the frame.</summary>
        public static void CaptureScreenshot(string filename) { pendingShots.Add(filename); }

        internal static void WriteScreenshots()
        {
            foreach (var f in pendingShots.ToArray())
            {
                var tex = new Texture2D(Screen.width, Screen.height);
                string path = Path.Combine(persistentDataPath, f);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, tex.EncodeToPNG());
                Debug.Log("Application.CaptureScreenshot: " + path);
            }
            pendingShots.Clear();
        }
    }

    public static class Debug
    {
        /// <summary>Every line the game logs; a test may read and clear it.</summary>
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            string s = message == null ? "Null" : message.ToString();
            lock (Lines) Lines.Add(s);
            Console.WriteLine(s);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        public static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
        }

        static void Set(string key, string value)
        {
            if (Values.TryGetValue(key, out var old) && old == value) return;
            Values[key] = value;
            // Every change is written to the file at once. Unity writes PlayerPrefs to disk only
            // on PlayerPrefs.Save or on quit.
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, "i:" + value); }
        public static void SetString(string key, string value) { Set(key, "s:" + value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>Drops the cached values, so the next read loads the file again.</summary>
        public static void Reload() { values = null; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// One placeholder prefab per path, named after the path's last part, holding the src/
        /// MonoBehaviour of that name where there is one.
        /// </summary>
        public static Object Load(string path)
        {
            // A path with no asset still gives a placeholder here, never null as in Unity.
            if (prefabs.TryGetValue(path, out var p)) return p;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            p = new GameObject(name, true);
            p.placeholder = true;
            var type = ScriptType(name);
            if (type != null)
            {
                var c = (Component)Activator.CreateInstance(type, true);
                c.go = p;
                p.components.Add(c);
            }
            prefabs[path] = p;
            return p;
        }

        internal static Type ScriptType(string name)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(name, false);
                if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        public static Object GetBuiltinResource(Type type, string path)
        {
            return type == typeof(Font) ? new Font { name = Path.GetFileNameWithoutExtension(path) } : null;
        }

        internal static void Clear() { prefabs.Clear(); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        internal Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
}
