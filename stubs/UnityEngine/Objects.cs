// Stand-in for the game engine's objects (UnityEngine): Object, GameObject, the component kinds and
// Transform, written from what the game's scripts call. Not the engine: no rendering, no physics
// beyond Engine's trigger pass, no serialized scenes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>A copy of the GameObject and its children, at the root, not yet started.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Copy((GameObject)(Object)original);
        }

        /// <summary>Takes the GameObject out at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(transform);
        }

        public Transform transform { get; }

        public bool active { get { return self; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            self = value;
        }

        /// <summary>Adds a component as a scene gives it: its public string fields "", not null.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields())
                if (field.FieldType == typeof(string) && !field.IsStatic && field.GetValue(component) == null)
                    field.SetValue(component, "");
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            if (destroyed)
                throw new System.InvalidOperationException("The GameObject '" + name + "' has been destroyed but is still used.");
            foreach (var component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        /// <summary>An active object by names from a root down, as "Canvas/Map/57".</summary>
        public static GameObject Find(string path)
        {
            return Find(Engine.roots, path.Split('/'), 0);
        }

        static GameObject Find(List<Transform> level, string[] names, int depth)
        {
            foreach (var t in level)
            {
                if (t.name != names[depth])
                    continue;
                var found = depth == names.Length - 1 ? t.gameObject : Find(t.children, names, depth + 1);
                if (found != null && found.activeInHierarchy)
                    return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Place in the hierarchy. The position is the parent's position plus the parents' scales times
    /// the local position; the z rotation is the object's own, in degrees.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        internal float angle;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return up == null ? localPosition : Add(up.position, Times(localPosition, Unit(), 1), 1); }
            set { localPosition = up == null ? value : Times(Add(value, up.position, -1), Unit(), -1); }
        }

        /// <summary>The parents' localScales multiplied: one local unit in world units.</summary>
        Vector3 Unit()
        {
            return up == null ? new Vector3(1, 1, 1) : Times(up.Unit(), up.localScale, 1);
        }

        public Vector3 eulerAngles { get { return new Vector3(0, 0, angle); } }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return up; }
            set
            {
                var world = position;
                SetParent(value);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        /// <summary>Keeps the local position, so that the child sits in its parent as a layout would place it.</summary>
        public void SetParent(Transform parent)
        {
            Detach();
            up = parent;
            (up == null ? Engine.roots : up.children).Add(this);
        }

        internal void Detach()
        {
            (up == null ? Engine.roots : up.children).Remove(this);
        }

        /// <summary>Moves that many world units.</summary>
        public void Translate(float x, float y, float z)
        {
            localPosition = Add(localPosition, Times(new Vector3(x, y, z), Unit(), -1), 1);
        }

        public void Rotate(float x, float y, float z)
        {
            angle += z;
        }

        /// <summary>A direct child by name, inactive ones too.</summary>
        public Transform Find(string name)
        {
            return children.Find(child => child.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        static Vector3 Add(Vector3 a, Vector3 b, float sign)
        {
            return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
        }

        /// <summary>a times b for each axis, or a divided by b when power is -1.</summary>
        static Vector3 Times(Vector3 a, Vector3 b, int power)
        {
            return power == 1 ? new Vector3(a.x * b.x, a.y * b.y, a.z * b.z) : new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
        }
    }

    public class RectTransform : Transform
    {
    }
}
