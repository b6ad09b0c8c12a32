// Stand-in for UnityEngine's audio and rendering side, plain: AudioSource plays a clip for its length,
// renderers and materials keep colours, properties and texture offsets, Shader keeps the global
// keywords, GUI records what is drawn. Nothing is heard or drawn. Plain own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        double startedAt = -1;
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float minDistance = 1f;
        /// <summary>True from Play until the clip's length has passed (at this pitch), for ever when looping.</summary>
        public bool isPlaying =>
            startedAt >= 0 && clip != null && enabled && gameObject.activeInHierarchy &&
            (loop || (Time.unscaledTimeD - startedAt) * Math.Abs(pitch) < clip.length);
        public void Play() { if (clip != null) startedAt = Time.unscaledTimeD; }
        public void Stop() { startedAt = -1; }
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { Host.oneShots.Add(oneShot); }
        internal override void EngineAwake() { if (playOnAwake) Play(); }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Shader : Object
    {
        internal static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) => keywords.Add(keyword);
        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Font : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; mainTexture = source.mainTexture; foreach (var kv in source.properties) properties[kv.Key] = kv.Value; }
        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public Vector4 GetVector(string name) => properties.TryGetValue(name, out object v) && v is Vector4 f ? f : default;
        internal override Object CloneShallow() => new Material(this);
    }

    public class Renderer : Component
    {
        Material[] shared = { new Material() };
        bool ownMaterials;
        public bool enabled = true;
        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set { shared = new[] { value }; ownMaterials = false; } }
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = (Material[])value.Clone(); ownMaterials = false; } }
        /// <summary>This renderer's own copies of its materials, made on first use as Unity does.</summary>
        public Material[] materials
        {
            get
            {
                if (!ownMaterials) { shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }); ownMaterials = true; }
                return (Material[])shared.Clone();
            }
            set { shared = (Material[])value.Clone(); ownMaterials = true; }
        }
        public Material material { get => materials[0]; set => materials = new[] { value }; }
        internal override void OnCloned() { ownMaterials = false; shared = (Material[])shared.Clone(); }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Mesh : Object
    {
        Vector3[] v = new Vector3[0], n = new Vector3[0];
        /// <summary>Copies in and out, as Unity's mesh arrays do: edits of a copy show only once set back.</summary>
        public Vector3[] vertices { get => (Vector3[])v.Clone(); set => v = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])n.Clone(); set => n = (Vector3[])value.Clone(); }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh, sharedMesh;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                    if (!g.destroyed && g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float speed = 1f;
        /// <summary>
        /// Any name is stored and read back here, while Unity only sets parameters its animator
        /// controller defines and warns about others.
        /// </summary>
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public float emissionRate = 10f;
        public bool isPlaying => playing && gameObject.activeInHierarchy;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    /// <summary>The legacy particle emitter.</summary>
    public class ParticleEmitter : Component
    {
        public float minEmission, maxEmission;
        public bool emit = true;
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    /// <summary>The legacy screen-space text.</summary>
    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
        public Vector2 pixelOffset;
        public TextAnchor anchor;
        public FontStyle fontStyle;
        public Font font;
    }

    /// <summary>The legacy screen-space image; HitTest tells whether a screen point falls on its pixel inset.</summary>
    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Vector3 p = transform.position;
            var at = new Vector2(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y);
            return new Rect(at.x, at.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; fontStyle = other.fontStyle; font = other.font; normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background }; }
        /// <summary>A plain estimate: each character 0.6 of the font size wide, one line high.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            int size = fontSize > 0 ? fontSize : 13;
            return new Vector2((content.text ?? "").Length * size * 0.6f, size * 1.2f);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: what OnGUI draws this frame is recorded in Host.labels.</summary>
    public class GUI
    {
        public static int depth;
        public static GUISkin skin = new GUISkin();
        public static void Label(Rect position, string text) => Host.labels.Add((position, text));
        /// <summary>
        /// The style is ignored, so the recorded label is the same as without one, while Unity
        /// draws the text with the style's font, size and colour.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Host.labels.Add((position, text));
        internal static void BeginFrame() => Host.labels.Clear();
    }

    /// <summary>Editor-only drawing; nothing to draw here.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }
}
