// Stand-in for UnityEngine's player services: Time, Input (keys, default axes, touches, acceleration),
// Application with scene loading, PlayerPrefs, QualitySettings, Screen, Debug, Resources, LayerMask and
// Social. Plain own code; what the host presses, registers or records goes through Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time, Input and Application hold internal hooks for the host. Advance moves the clocks by
    /// the scaled frame time, BeginFrame eases the two axes and EndFrame clears the key edges.
    /// FinishLoad swaps in a pending scene, and each Reset restores the start values.
    /// </summary>
    public static class Time
    {
        internal static double timeD, fixedTimeD, unscaledTimeD;
        internal static float frameDelta;
        internal static bool inFixedStep;
        static float scale = 1f;

        public static float time => (float)(inFixedStep ? fixedTimeD : timeD);
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float unscaledTime => (float)unscaledTimeD;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale
        {
            get => scale;
            set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative"); scale = value; }
        }

        internal static void Advance(float frameTime)
        {
            unscaledTimeD += frameTime;
            frameDelta = frameTime * scale;
            timeD += frameDelta;
        }
        internal static void Reset()
        {
            timeD = fixedTimeD = unscaledTimeD = 0; frameDelta = 0; scale = 1f; fixedDeltaTime = 0.02f; inFixedStep = false;
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only a handful of Unity's key codes are defined, with Unity's numbers.
        /// </summary>
        None = 0, Space = 32, A = 97, D = 100, R = 114, S = 115, T = 116, W = 119,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, LeftControl = 306,
        Joystick1Button1 = 351, Joystick1Button2 = 352
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration { get; internal set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static int touchCount => touchList.Length;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        // Unity's default input settings: Horizontal from left/right and a/d, Vertical from down/up and
        // s/w; GetAxis eases toward the keys at 3 units a second and snaps through 0 on a reversal.
        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Raw(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
                case "Vertical": return Raw(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
                // Only the two keyboard axes exist here; Unity's default settings also define axes
                // such as Mouse X, Jump and Fire1, which throw here.
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }
        public static float GetAxis(string axisName)
        {
            GetAxisRaw(axisName);
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }
        static float Raw(KeyCode pos, KeyCode pos2, KeyCode neg, KeyCode neg2) =>
            (held.Contains(pos) || held.Contains(pos2) ? 1f : 0f) - (held.Contains(neg) || held.Contains(neg2) ? 1f : 0f);

        internal static void BeginFrame(float dt)
        {
            foreach (string axis in new[] { "Horizontal", "Vertical" })
            {
                float target = GetAxisRaw(axis), v = axes.TryGetValue(axis, out float cur) ? cur : 0f;
                if (target != 0f && Math.Sign(target) != Math.Sign(v) && v != 0f) v = 0f;
                axes[axis] = Mathf.MoveTowards(v, target, 3f * dt);
            }
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); axes.Clear();
            touchList = new Touch[0]; acceleration = Vector3.zero; multiTouchEnabled = true;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress jumps from 0 to 1 when the load finishes, where Unity reports values in
        /// between.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
    }

    public static class Application
    {
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static int? pending;
        static AsyncOperation pendingOp;
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = "";
        public static bool isLoadingLevel => pending.HasValue;
        /// <summary>
        /// These are fixed values: the platform is always LinuxPlayer and never the editor,
        /// whatever machine runs this.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;

        /// <summary>
        /// An index with no registered scene is still loaded here, leaving only the kept objects,
        /// where Unity logs an error instead.
        /// </summary>
        public static void LoadLevel(int index) { pending = index; }
        public static void LoadLevel(string name)
        {
            foreach (var s in scenes) if (s.Value.name == name) { pending = s.Key; return; }
            Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }
        public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return pendingOp = new AsyncOperation(); }
        public static void Quit() { Host.quitRequested = true; }
        public static void OpenURL(string url) { Host.openedUrls.Add(url); }

        /// <summary>At the end of the frame: everything not kept goes, and the registered scene is built.</summary>
        internal static void FinishLoad()
        {
            if (!pending.HasValue) return;
            int index = pending.Value;
            pending = null;
            foreach (GameObject g in Engine.objects.ToList())
                if (!g.destroyed && g.transform.parent is null && !g.persistent) Engine.DestroyTree(g);
            Engine.destroyQueue.RemoveAll(o => o.destroyed);
            Physics.ClearContacts();
            loadedLevel = index;
            scenes.TryGetValue(index, out var scene);
            loadedLevelName = scene.name ?? "";
            if (scene.build != null) Engine.Build(scene.build);
            if (pendingOp != null) { pendingOp.isDone = true; pendingOp = null; }
        }
        internal static void Reset() { scenes.Clear(); pending = null; pendingOp = null; loadedLevel = 0; loadedLevelName = ""; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Values live only in memory and Save does nothing, so nothing outlasts the process,
        /// unlike Unity, which writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class QualitySettings
    {
        internal static int level = 5;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Mathf.Clamp(index, 0, 5);
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.log.Add(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Host.log.Add("Warning: " + message);
        public static void LogError(object message) => Host.log.Add("Error: " + message);
        public static void LogException(Exception exception) => Host.log.Add("Exception: " + exception);
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>An object the host registered under the path; a text file under a Resources folder.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registered.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o)) return o;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                    .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(dir, f), null).Replace('\\', '/') == path) : null;
                if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            }
            return null;
        }
    }

    public struct LayerMask
    {
        static Dictionary<string, int> names;
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };

        /// <summary>Unity's built-in layers and the project's own, read from its layer settings file.</summary>
        public static int NameToLayer(string layerName)
        {
            if (names == null)
            {
                var n = new Dictionary<string, int> { ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5 };
                string file = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.txt");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] parts = line.Split(':', 2);
                        if (parts.Length == 2 && int.TryParse(parts[0].Trim(), out int layer)) n[parts[1].Trim()] = layer;
                    }
                names = n;
            }
            return names.TryGetValue(layerName, out int l) ? l : -1;
        }
    }

    public interface ILocalUser { bool authenticated { get; } }

    public static class Social
    {
        sealed class LocalUser : ILocalUser { public bool authenticated => Host.signedIn; }
        public static ILocalUser localUser { get; } = new LocalUser();
        /// <summary>Keeps the score; succeeds only for a signed-in user.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Host.signedIn) Host.reportedScores.Add((score, board));
            callback?.Invoke(Host.signedIn);
        }
    }
}
