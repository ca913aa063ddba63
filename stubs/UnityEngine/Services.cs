// Stand-in for Unity's services: Input, Time, Screen, Application, QualitySettings, Resources,
// JsonUtility. Read-only to scripts as in Unity; the player sets them through UnityStandIn.Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static bool GetKey(string name) => GetKey(Parse(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Parse(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Parse(name));
        public static bool GetMouseButton(int b) => GetKey(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp(KeyCode.Mouse0 + b);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;

        /// <summary>Unity's key names ("left ctrl", "up", "z") as KeyCodes.</summary>
        public static KeyCode Parse(string name)
        {
            switch (name)
            {
                case "left ctrl": return KeyCode.LeftControl;
                case "right ctrl": return KeyCode.RightControl;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
                case "left alt": return KeyCode.LeftAlt;
                case "right alt": return KeyCode.RightAlt;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "space": return KeyCode.Space;
            }
            if (Enum.TryParse(name, true, out KeyCode k)) return k;
            throw new ArgumentException($"Input Key named: {name} is unknown");
        }

        internal static void Press(KeyCode k) { if (held.Add(k)) down.Add(k); }
        internal static void Release(KeyCode k) { if (held.Remove(k)) up.Add(k); }
        internal static void SetAxis(string name, float v) => axes[name] = v;
        internal static void EndFrame() { down.Clear(); up.Clear(); axes.Clear(); }
        internal static void ReleaseAll() { held.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        internal static void Advance(float dt) { deltaTime = dt; time += dt; }
        internal static void Reset() { deltaTime = 0; time = 0; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
    }

    public static class Application
    {
        public static string dataPath { get; internal set; } =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data").Replace('\\', '/');
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Quit does nothing in this stub, while a built Unity player closes.
        /// </summary>
        public static void Quit() { }
    }

    public static class QualitySettings
    {
        public static int level { get; private set; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    }

    public static class Resources
    {
        /// <summary>The Resources folder shipped beside the build (src/Assets/Resources).</summary>
        public static string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var o) && o) return o;
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"))
                : null;
            if (file == null) return null;
            Object result;
            switch (Path.GetExtension(file))
            {
                // A .mat file becomes a new Material on the Standard shader with no properties,
                // because the file's contents are never read; Unity loads the saved material with
                // its shader and values.
                case ".mat": result = new Material(Shader.Find("Standard")); break;
                case ".controller": result = new RuntimeAnimatorController(); break;
                case ".png": case ".jpg": var t = new Texture2D(2, 2); t.LoadImage(File.ReadAllBytes(file)); result = t; break;
                // Any other file, such as a prefab, comes back as a TextAsset holding the file's
                // text; Unity would return the asset's own type.
                default: result = new TextAsset(File.ReadAllText(file)); break;
            }
            result.name = Path.GetFileName(path);
            return loaded[path] = result;
        }
        /// <summary>
        /// Nothing is unloaded here, and cached results stay in the cache; the returned operation
        /// already reports isDone. Unity frees the assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public class AsyncOperation : YieldInstruction { public bool isDone => true; }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class JsonUtility
    {
        // Unity serialises public fields and [SerializeField] private ones, never properties.
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t) =>
                t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                 .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized)
                 .Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization ms)
            {
                var p = base.CreateProperty(m, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static JsonSerializerSettings Settings(bool pretty) => new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            Formatting = pretty ? Formatting.Indented : Formatting.None,
            FloatFormatHandling = FloatFormatHandling.DefaultValue,
        };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, Settings(prettyPrint));
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, Settings(false));
    }
}
