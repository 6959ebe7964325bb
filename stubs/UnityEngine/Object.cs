// Stand-in for the Unity engine (UnityEngine): objects, components and transforms.
// Not Unity: a plain replacement with only what the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        internal virtual bool Dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.Dead, bNull = ReferenceEquals(b, null) || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroying a component here removes its whole game object at the end of the frame,
        /// whereas Unity's Destroy on a component removes only that component.
        /// </summary>
        public static void Destroy(Object o) => Engine.destroying.Add(o as GameObject ?? ((Component)o).gameObject);

        /// <summary>Puts an active copy of the original's object into the scene; fields that pointed
        /// at the original's own object, transform or components point at the copy's.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            // The copy starts active and gets only the source's own components, copied field by
            // field with private fields included. Unity keeps the original's active state, clones
            // its children too and copies only serialized fields.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var k = c.Clone();
                k.gameObject = copy;
                k.transform = copy.transform;
                if (k is MonoBehaviour m) m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var k in copy.components)
                for (var t = k.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(k);
                        if (v != null && map.TryGetValue(v, out var n)) f.SetValue(k, n);
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (Object)map[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        readonly Transform _transform;
        /// <summary>As in Unity, a destroyed object's transform can't be read.</summary>
        public Transform transform => destroyed ? throw new MissingReferenceException("The object " + name + " has been destroyed") : _transform;

        public GameObject(string name)
        {
            this.name = name;
            _transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool active { get => activeSelf; set => activeSelf = value; }
        public void SetActive(bool value) => activeSelf = value;
        public bool activeInHierarchy => activeSelf && !Dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>As Unity's inspector would: public GUIStyle fields get a style named after the
        /// field, and null public arrays an empty array.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            c.transform = c as Transform ?? transform;
            foreach (var f in typeof(T).GetFields())
            {
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle(f.Name));
                if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag gives an empty array here, and null from FindGameObjectWithTag, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Dead => gameObject.Dead;
        public string tag => gameObject.tag;
        public AudioSource audio => GetComponent<AudioSource>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Writes straight to the console, whereas Unity's print goes through Debug.Log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>Position and rotation kept relative to the parent, so a child keeps its offset and
    /// turns with its parent.</summary>
    public class Transform : Component
    {
        Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => _parent;
            set { var p = position; var r = rotation; _parent = value; position = p; rotation = r; }
        }
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }
}
