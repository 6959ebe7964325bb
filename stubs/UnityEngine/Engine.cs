// Stand-in for the Unity engine (UnityEngine): the player loop, driven by the host (example/, tests/).
// Not Unity: the scenes are built by code that the host registers in Scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public record Control(string Kind, MonoBehaviour Owner, string Style, Rect Rect, string Text);

        /// <summary>The builder of each scene, by its index for Application.LoadLevel.</summary>
        public static Action[] Scenes = new Action[0];
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>The controls drawn in the last frame, in draw order.</summary>
        public static readonly List<Control> Controls = new List<Control>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.values;
        public static bool Quit;
        public static int Level { get; private set; }

        internal static Vector2? Press;
        internal static bool held, pressTaken;
        internal static int? levelToLoad;
        internal static MonoBehaviour drawing;
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Load(int level)
        {
            Objects.Clear();
            destroying.Clear();
            touching.Clear();
            levelToLoad = null;
            Level = level;
            Scenes[level]();
        }

        /// <summary>Takes an object the host made out of the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject o)
        {
            Objects.Remove(o);
            return o;
        }

        internal static IEnumerable<Collider> Colliders(IEnumerable<GameObject> objects = null) =>
            (objects ?? Objects).Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null);

        /// <summary>One frame of 0.02 s times Time.timeScale. A press is at a screen point (y from the
        /// top); held means it goes on from the frame before.</summary>
        public static void Frame(Vector2? press = null, bool held = false)
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            Press = press;
            Engine.held = held && press != null;
            pressTaken = false;
            var live = Objects.ToList();
            Send(live, "Start");
            Send(live, "FixedUpdate");
            Send(live, "Update");

            var colliders = Colliders(live).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(new[] { a.gameObject }, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(new[] { b.gameObject }, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            touching = now;

            Controls.Clear();
            Send(live, "OnGUI");
            drawing = null;

            foreach (var o in destroying)
            {
                o.destroyed = true;
                Objects.Remove(o);
            }
            destroying.Clear();
            if (levelToLoad is int level) Load(level);
        }

        /// <summary>Calls a message method, found by name, on the started behaviours (Start: on those
        /// not yet started) of the objects that are active.</summary>
        static void Send(IEnumerable<GameObject> objects, string message, object argument = null)
        {
            foreach (var o in objects)
                foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!o.activeInHierarchy || b.started != (message != "Start")) continue;
                    b.started = true;
                    var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (method == null) continue;
                    drawing = b;
                    method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
                }
        }
    }
}
