// Stand-in for the Unity engine (not the engine itself): time, input, the device, the log,
// PlayerPrefs kept in a JSON file, and Resources read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        public const float frameTime = 1f / 60f;
        internal static double exactTime;

        public static float time => (float)exactTime;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Equal to deltaTime in this stub; Unity smooths this value over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeScale = 1f;

        internal static void Advance()
        {
            // Each frame lasts exactly 1/60 s scaled by timeScale, so at timeScale 0.5 deltaTime
            // is about 0.0083 s; Unity measures the real frame time instead.
            deltaTime = frameTime * timeScale;
            exactTime += deltaTime;
        }

        internal static void Reset()
        {
            exactTime = 0;
            deltaTime = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow, Menu }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();

        public static bool multiTouchEnabled = true;
        public static DeviceOrientation deviceOrientation = DeviceOrientation.Portrait;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        internal static void EndFrame()
        {
            keys.Clear();
            touches.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            multiTouchEnabled = true;
            deviceOrientation = DeviceOrientation.Portrait;
        }
    }

    public static class Screen
    {
        public static float dpi = 0f;
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only logs the URL here; Unity hands it to the device to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

        /// <summary>
        /// Only logs here; a built Unity player closes the application.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");

        internal static void Reset()
        {
            systemLanguage = SystemLanguage.English;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>Values kept in memory, read from and saved to the JSON file that PLAYERPREFS_FILE
    /// names (playerprefs.json in the working folder by default).</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path) ? "playerprefs.json" : path;
            }
        }

        static Store S
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        internal static void Reset() => store = null;

        public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            S.ints.Remove(key);
            S.floats.Remove(key);
            S.strings.Remove(key);
        }

        public static void DeleteAll() => store = new Store();

        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => S.floats.TryGetValue(key, out var v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) { DeleteKey(key); S.ints[key] = value; }

        public static void SetFloat(string key, float value) { DeleteKey(key); S.floats[key] = value; }

        public static void SetString(string key, string value) { DeleteKey(key); S.strings[key] = value; }

        public static void Save() =>
            File.WriteAllText(FilePath, JsonSerializer.Serialize(S, new JsonSerializerOptions { WriteIndented = true }));

        /// <summary>Every key with its value, for the host's listing.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All() =>
            S.ints.Select(p => new KeyValuePair<string, object>(p.Key, p.Value))
                .Concat(S.floats.Select(p => new KeyValuePair<string, object>(p.Key, p.Value)))
                .Concat(S.strings.Select(p => new KeyValuePair<string, object>(p.Key, p.Value)))
                .OrderBy(p => p.Key, StringComparer.Ordinal);
    }

    /// <summary>Reads the Resources folder beside the program: a .prefab is a GameObject (one
    /// component type a line), a .asset a ScriptableObject with its JSON fields, a .png a Sprite,
    /// a .ttf or .otf a Font, a .wav an AudioClip.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void Reset() => cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        static Object Load(string path, Type type)
        {
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : LoadFile(file, type);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var full = Path.Combine(Root, path);
            if (Directory.Exists(full))
                return Directory.GetFiles(full, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => LoadFile(f, typeof(T)) as T).Where(o => o != null).ToArray();
            var single = Load<T>(path);
            return single == null ? new T[0] : new[] { single };
        }

        public static void UnloadAsset(Object asset)
        {
            foreach (var key in cache.Where(p => ReferenceEquals(p.Value, asset)).Select(p => p.Key).ToList()) cache.Remove(key);
        }

        static Object LoadFile(string file, Type type)
        {
            if (!cache.TryGetValue(file, out var obj))
            {
                obj = Create(file, type);
                if (obj == null) return null;
                obj.name = Path.GetFileNameWithoutExtension(file);
                cache[file] = obj;
            }
            return type.IsInstanceOfType(obj) ? obj : null;
        }

        static Object Create(string file, Type type)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                // Image, font and sound files give fresh empty objects without reading the file,
                // where Unity imports the file's contents.
                case ".png": return new Sprite();
                case ".ttf":
                case ".otf": return new Font();
                case ".wav": return new AudioClip();
                case ".prefab": return Prefab(file);
                case ".asset":
                    if (!typeof(ScriptableObject).IsAssignableFrom(type)) return null;
                    var asset = ScriptableObject.CreateInstance(type);
                    using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                        foreach (var p in doc.RootElement.EnumerateObject())
                        {
                            var f = type.GetField(p.Name, BindingFlags.Public | BindingFlags.Instance);
                            f?.SetValue(asset, JsonSerializer.Deserialize(p.Value.GetRawText(), f.FieldType, json));
                        }
                    return asset;
            }
            return null;
        }

        static GameObject Prefab(string file)
        {
            Engine.makingAsset = true;
            try
            {
                var go = new GameObject(Path.GetFileNameWithoutExtension(file));
                foreach (var line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0))
                    go.AddComponent(FindComponentType(line));
                foreach (var c in go.components.ToList())
                    foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        // Makes up a child object for each component field left empty, because
                        // this stub's prefab file lists only component types; a Unity prefab
                        // stores those references itself.
                        if (!typeof(Component).IsAssignableFrom(f.FieldType) || f.GetValue(c) != null) continue;
                        var child = new GameObject(f.Name);
                        child.transform.SetParent(go.transform, false);
                        f.SetValue(c, typeof(Transform).IsAssignableFrom(f.FieldType) ? child.transform : child.AddComponent(f.FieldType));
                    }
                return go;
            }
            finally
            {
                Engine.makingAsset = false;
            }
        }

        static Type FindComponentType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
            ?? throw new InvalidDataException("no component type " + name);
    }
}
