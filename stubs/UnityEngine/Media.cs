// Stand-in for the Unity engine: the immediate GUI, UI buttons and texts, rendering data (art is a blank
// placeholder: a texture is a name) and audio, whose speaker is a printed line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's textures, immediate GUI, meshes, renderers, animation and audio for a
    /// text-only host: GUI calls record what they draw and read clicks and typed text from Input,
    /// and audio plays by printing a line and timing the clip's length.
    /// </summary>
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class GUIContent
    {
        internal string text;
        /// <summary>
        /// In Unity, a GUIContent built from a texture has empty text; this stub puts the texture's
        /// name in text, so buttons and boxes print that name.
        /// </summary>
        public GUIContent(Texture image) { text = image?.name; }
    }

    public class GUIText : Behaviour { public string text; }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        /// <summary>Screen pixels from the bottom left.</summary>
        public Rect pixelInset;
    }

    /// <summary>Immediate GUI: rects count from the top of the screen; the last frame's controls are kept for printing.</summary>
    public static class GUI
    {
        public static Color backgroundColor, contentColor;
        internal static readonly List<string> drawn = new List<string>();
        static Rect? focus;

        static Vector2 Mouse => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        /// <summary>
        /// This body is empty; in Unity the call names the next control so that focus can be set by
        /// that name.
        /// </summary>
        public static void SetNextControlName(string name) { }

        /// <summary>True when Fire1 is released inside the rect.</summary>
        public static bool Button(Rect rect, string text)
        {
            drawn.Add($"Button {rect} \"{text}\"");
            return Input.GetButtonUp("Fire1") && rect.Contains(Mouse);
        }

        public static bool Button(Rect rect, GUIContent content) => Button(rect, content.text);
        public static void Box(Rect rect, string text) => drawn.Add($"Box {rect} \"{text}\"");
        public static void Box(Rect rect, GUIContent content) => Box(rect, content.text);

        /// <summary>Takes focus when clicked, then takes the typed text; '\b' erases one character.</summary>
        public static string TextField(Rect rect, string text, int maxLength = -1)
        {
            if (Input.GetButtonDown("Fire1") && rect.Contains(Mouse)) focus = rect;
            if (focus.Equals(rect))
            {
                foreach (char c in Input.typed) text = c == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + c;
                Input.typed = "";
            }
            if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
            drawn.Add($"TextField {rect} \"{text}\"");
            return text;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Vector4[] tangents = new Vector4[0];

        public void Clear() => (vertices, normals, uv, triangles, tangents) = (new Vector3[0], new Vector3[0], new Vector2[0], new int[0], new Vector4[0]);

        /// <summary>Each vertex gets the average of the normals of the faces it belongs to.</summary>
        public void RecalculateNormals()
        {
            normals = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                Vector3 a = vertices[triangles[i]], face = Vector3.Cross(vertices[triangles[i + 1]] - a, vertices[triangles[i + 2]] - a).normalized;
                for (int k = 0; k < 3; k++) normals[triangles[i + k]] += face;
            }
            for (int i = 0; i < normals.Length; i++) normals[i].Normalize();
        }
    }

    public class MeshFilter : Component { Mesh own; public Mesh mesh => own ??= new Mesh(); }
    public class Material : Object { public Color color; }

    public class Renderer : Component
    {
        Material own;
        public bool enabled = true;
        public string sortingLayerName;
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Bounds bounds; }
    public class TrailRenderer : Renderer { }
    public class ParticleSystem : Component { public bool enableEmission; }

    public class Animator : Behaviour
    {
        internal string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { public float length = 1; }

    public static class AudioListener { public static float volume = 1; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float endsAt = -1;

        /// <summary>True until the clip's length has passed.</summary>
        public bool isPlaying => Time.time < endsAt;

        public void Play()
        {
            endsAt = Time.time + clip.length;
            Console.WriteLine($"audio: {clip.name} on {gameObject.name}" + (AudioListener.volume == 0 ? " (muted)" : ""));
        }

        public void Stop() => endsAt = -1;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(l => l());
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }
    public class Text : Behaviour { public string text; }
}
