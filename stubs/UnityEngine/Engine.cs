// Stand-in for the game engine's host side (the part of UnityEngine that a scene file and the
// player loop would do): registers the scenes a host builds in code, loads them, runs frames,
// takes clicks, keys and touches. Its rules are the ones that ../shared/DESIGN.md gives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static string pending;

        /// <summary>The name of the scene that is loaded, as it was registered.</summary>
        public static string Scene { get; private set; }

        /// <summary>Seeds Random, keeps PlayerPrefs in the given file, and drops the objects there were.</summary>
        public static void Begin(int seed, string prefsFile)
        {
            Random.rng = new System.Random(seed);
            PlayerPrefs.Open(prefsFile);
            roots.Clear();
            doomed.Clear();
            touching.Clear();
            pending = null;
            Scene = null;
        }

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        public static void Press(string key)
        {
            Input.key = key;
        }

        public static void Touch(TouchPhase phase, Vector2 position)
        {
            Input.touchList = new[] { new Touch { phase = phase, position = position } };
        }

        /// <summary>The screen shows x from -9 to 9 and y from -5 to 5.</summary>
        public static bool OnScreen(Vector3 at)
        {
            return Math.Abs(at.x) <= 9 && Math.Abs(at.y) <= 5;
        }

        /// <summary>
        /// A click reaches the button only when it is interactable, its object active in the
        /// hierarchy and on screen.
        /// </summary>
        public static bool Click(GameObject target)
        {
            var button = target == null || !target.activeInHierarchy ? null : target.GetComponent<UI.Button>();
            if (button == null || !button.interactable || !OnScreen(target.transform.position))
                return false;
            foreach (var call in button.onClick.calls.ToList())
                Run(call.Target, call.Method, () => call());
            return true;
        }

        public static void Frame()
        {
            if (pending != null)
            {
                foreach (var root in roots.ToList())
                    Gone(root);
                Scene = scenes.Keys.First(name => string.Equals(name, pending, StringComparison.OrdinalIgnoreCase));
                pending = null;
                scenes[Scene]();
            }
            List<MonoBehaviour> fresh;
            while ((fresh = Live<MonoBehaviour>().Where(b => b.enabled && !b.started).ToList()).Count > 0)
                foreach (var script in fresh)
                    if (script.enabled && !script.started && script.gameObject.activeInHierarchy)
                    {
                        script.started = true;
                        Message(script, "Start");
                    }
            foreach (var script in Live<MonoBehaviour>())
                if (script.started && script.enabled && script.gameObject.activeInHierarchy)
                    Message(script, "Update");
            Triggers();
            foreach (var animator in Live<Animator>())
                if (animator.enabled)
                    animator.Advance();
            foreach (var obj in doomed)
                Gone(obj.transform);
            doomed.Clear();
            Input.key = null;
            Input.touchList = new Touch[0];
        }

        /// <summary>Runs that many seconds of frames.</summary>
        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
                Frame();
        }

        internal static void Destroy(GameObject obj)
        {
            if (obj != null && !obj.destroyed)
                doomed.Add(obj);
        }

        static void Gone(Transform t)
        {
            t.Detach();
            foreach (var all in Tree(t))
                all.gameObject.destroyed = true;
        }

        internal static T First<T>() where T : Component
        {
            return Live<T>().FirstOrDefault();
        }

        /// <summary>The components of type T on objects active in the hierarchy, in scene order.</summary>
        static List<T> Live<T>() where T : Component
        {
            return roots.ToList().SelectMany(Tree).Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToList();
        }

        static IEnumerable<Transform> Tree(Transform t)
        {
            return new[] { t }.Concat(t.children.ToList().SelectMany(Tree));
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        static void Message(MonoBehaviour script, string method, params object[] args)
        {
            var key = (script.GetType(), method);
            if (!messages.TryGetValue(key, out var found))
                messages[key] = found = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
                Run(script, found, () => found.Invoke(script, args));
        }

        /// <summary>Prints an exception with the script and method, as the engine's console would; the frame goes on.</summary>
        static void Run(object script, MethodInfo method, Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Console.WriteLine("Exception in " + script?.GetType().Name + "." + method.Name + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// Each pair of enabled colliders whose centres lie closer than their radii added together,
        /// and did not in the frame before, gets OnTriggerEnter2D on the scripts of both objects.
        /// </summary>
        static void Triggers()
        {
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector2 a = colliders[i].Centre(), b = colliders[j].Centre();
                    if (Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
                }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Message(script, "OnTriggerEnter2D", b);
                foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Message(script, "OnTriggerEnter2D", a);
            }
            touching = now;
        }

        /// <summary>
        /// A copy of the object with its children and copies of their components; a reference to an
        /// object or component inside the copied tree, a click handler included, points at the
        /// copy's match.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            var match = new Dictionary<object, object>();
            var copy = CopyTree(original, null, match);
            foreach (var pair in match.ToList())
                if (pair.Key is Component from && !(from is Transform))
                {
                    for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            field.SetValue(pair.Value, Point(field.GetValue(from), match));
                    if (pair.Value is Behaviour behaviour)
                        behaviour.started = false;
                }
            return copy;
        }

        static GameObject CopyTree(GameObject from, Transform parent, Dictionary<object, object> match)
        {
            var to = new GameObject(from.name) { self = from.self };
            if (parent != null)
                to.transform.SetParent(parent);
            to.transform.localPosition = parent == null ? from.transform.position : from.transform.localPosition;
            to.transform.localScale = from.transform.localScale;
            to.transform.angle = from.transform.angle;
            match[from] = to;
            match[from.transform] = to.transform;
            foreach (var component in from.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(component.GetType(), true);
                made.gameObject = to;
                to.components.Add(made);
                match[component] = made;
            }
            foreach (var child in from.transform.children.ToList())
                CopyTree(child.gameObject, to.transform, match);
            return to;
        }

        static object Point(object value, Dictionary<object, object> match)
        {
            if (value is UI.Button.ButtonClickedEvent clicked)
            {
                var copy = new UI.Button.ButtonClickedEvent();
                foreach (var call in clicked.calls)
                    copy.AddListener(call.Target != null && match.TryGetValue(call.Target, out var target)
                        ? (Action)Delegate.CreateDelegate(typeof(Action), target, call.Method) : call);
                return copy;
            }
            return value != null && match.TryGetValue(value, out var found) ? found : value;
        }
    }
}
