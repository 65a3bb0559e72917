// Stand-in for the Unity engine: the frame loop, scenes, time, screen, input and the host side that
// example/ and the tests drive (scene registry, one frame, next frame's input, prefabs, the screen print).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Scene builders in build order.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static int frame;
        public static bool quit;

        /// <summary>Input for the next frame: mouse and Fire1 stay; wheel, touch, keys and text last one frame.</summary>
        public static Vector3 mouse;
        public static bool fire1;
        public static float wheel;
        public static Touch? touch;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static string typed = "";

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object o, float at)> doomed = new List<(Object, float)>();
        internal static bool building;
        internal static int pending = -1, loaded;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Takes a template out of the scene: it gets no messages and Find does not see it.</summary>
        public static GameObject Prefab(GameObject template)
        {
            objects.Remove(template);
            foreach (var child in template.transform.children) Prefab(child.gameObject);
            return template;
        }

        /// <summary>The event system's part: clicks the UI Button on the named object.</summary>
        public static void Press(string name) => GameObject.Find(name).GetComponent<UI.Button>().onClick.Invoke();

        public static void Frame()
        {
            if (pending >= 0) Load();
            Input.Next();
            frame++;
            // Every frame lasts exactly timeScale divided by the frame rate (1/60 at the default
            // -1), unlike Unity, which measures the real time elapsed.
            Time.deltaTime = Time.timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                Awake(b);
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate and a physics step run once per unpaused frame, unlike Unity, which runs
            // them on their own fixed timestep, zero or more times a frame.
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
                Physics2D.Step();
            }
            SendAll("Update");
            foreach (var r in routines.ToList())
            {
                routines.Remove(r);
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) continue;
                if (Time.time < r.until) routines.Add(r);
                else StartCoroutine(r.owner, r.routine);
            }
            SendAll("LateUpdate");
            GUI.drawn.Clear();
            SendAll("OnGUI");
            // OnMouseUp goes to every object whose enabled GUITexture or collider lies under the
            // release point, unlike Unity, which sends it to the object pressed on, wherever the
            // button is released.
            if (Input.GetButtonUp("Fire1"))
            {
                Vector2 world = Camera.main.ScreenToWorldPoint(mouse);
                foreach (var o in Active().Where(o => o.components.Any(c =>
                    c is GUITexture t && t.enabled && t.pixelInset.Contains(mouse) ||
                    c is Collider2D col && col.enabled && col.Box.Contains(world))))
                    SendTo(o, "OnMouseUp");
            }
            foreach (var d in doomed.ToList().Where(d => Time.time >= d.at))
            {
                doomed.Remove(d);
                Kill(d.o);
            }
        }

        /// <summary>Everything but DontDestroyOnLoad objects goes, then the scene's builder runs and its objects wake.</summary>
        static void Load()
        {
            loaded = pending;
            pending = -1;
            foreach (var o in objects.Where(o => !Kept(o)).ToList()) Kill(o);
            building = true;
            scenes[loaded].build();
            building = false;
            foreach (var b in Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) Awake(b);
        }

        static bool Kept(GameObject o) => o.kept || o.transform.parent is Transform p && Kept(p.gameObject);

        static void Kill(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)o;
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            go.transform.parent = null;
            go.components.ForEach(k => k.destroyed = true);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy).ToList();

        static List<MonoBehaviour> Behaviours() =>
            Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken || !objects.Contains(b.gameObject) || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        static void SendAll(string message)
        {
            foreach (var b in Behaviours()) Send(b, message);
        }

        internal static void SendTo(GameObject o, string message, object argument = null)
        {
            if (o.activeInHierarchy)
                foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                    Send(b, message, argument);
        }

        /// <summary>Calls the named method whatever its access; an exception is printed and the frame goes on.</summary>
        internal static void Send(MonoBehaviour b, string message, object argument = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"exception in {b.GetType().Name}.{message}: {e.InnerException}");
            }
        }

        /// <summary>Runs the routine to its next yield; it waits there for a time or the next frame.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0));
        }

        /// <summary>What the screen shows: the scene, each active object, and the GUI controls of the last frame.</summary>
        public static string Show()
        {
            var text = new StringBuilder($"scene {scenes[loaded].name} ({loaded}) frame {frame} time {Time.time:0.00}\n");
            foreach (var o in Active())
            {
                text.Append($"  {o.name} [{o.tag}] {o.transform.position}");
                foreach (var c in o.components)
                    text.Append(c switch
                    {
                        GUIText t => $" text \"{t.text}\"",
                        UI.Text t => $" text \"{t.text}\"",
                        GUITexture t when t.enabled => $" texture {t.texture?.name}",
                        Rigidbody2D body => $" velocity {body.velocity}",
                        Animator a when a.trigger != null => $" trigger {a.trigger}",
                        _ => ""
                    });
                text.AppendLine();
            }
            foreach (var control in GUI.drawn) text.AppendLine("  gui " + control);
            return text.ToString();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel => Host.loaded;
        public static void LoadLevel(int index) => Host.pending = index;
        public static void LoadLevel(string name) => LoadLevel(Host.scenes.FindIndex(s => s.name == name));
        public static void Quit() => Host.quit = true;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1280x720, unlike Unity, where the size follows the window or
        /// device.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool held, wasHeld;
        static float wheel;
        static Touch[] touches = new Touch[0];
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        internal static string typed = "";

        /// <summary>Takes the host's input for this frame; the one-frame parts are cleared there.</summary>
        internal static void Next()
        {
            wasHeld = held;
            held = Host.fire1;
            wheel = Host.wheel;
            touches = Host.touch is Touch t ? new[] { t } : new Touch[0];
            lastKeys = keys;
            // A key shows in GetKey only for the one frame it was sent in, unlike Unity, where
            // GetKey stays true while the key is held.
            keys = new HashSet<KeyCode>(Host.keys);
            typed = Host.typed;
            Host.wheel = 0;
            Host.touch = null;
            Host.keys.Clear();
            Host.typed = "";
        }

        public static Vector3 mousePosition => Host.mouse;
        /// <summary>
        /// Every button name reads the one Fire1 state, unlike Unity, where each configured button
        /// is tracked on its own.
        /// </summary>
        public static bool GetButton(string name) => held;
        public static bool GetButtonDown(string name) => held && !wasHeld;
        public static bool GetButtonUp(string name) => !held && wasHeld;
        /// <summary>
        /// Any axis but the scroll wheel reads 0, unlike Unity, where configured axes such as
        /// Horizontal report input.
        /// </summary>
        public static float GetAxis(string name) => name == "Mouse ScrollWheel" ? wheel : 0;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only imported by src/, which loads scenes through Application.</summary>
    public static class SceneManager { }
}
