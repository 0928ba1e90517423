// Plain stand-in for the Unity engine: objects, components and scripts, with only the members the
// scripts in src/ call. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroys at once, so Find and GetComponent no longer return the object or its
        /// components. Unity instead delays the destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
                g.Destroy();
            else if (o is Component c && c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Destroys the object once t game seconds have passed.</summary>
        public static void Destroy(Object o, float t) => Engine.destroys.Add((Time.time + t, o));

        /// <summary>
        /// This stub ignores rotation, whereas Unity gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            GameObject g = copy as GameObject ?? ((Component)(Object)copy).gameObject;
            g.transform.localPosition = position;
            return copy;
        }

        /// <summary>
        /// Clones the original's whole object with its components. References to the original's
        /// own object or components point at the clone's; lists are copied.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only this one object and its components are cloned, not its children, unlike Unity,
            // which clones the whole hierarchy.
            GameObject from = original as GameObject ?? ((Component)(Object)original).gameObject;
            var to = new GameObject(from.name + "(Clone)");
            to.transform.localPosition = from.transform.position;
            to.transform.localScale = from.transform.localScale;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [from] = to, [from.transform] = to.transform };
            foreach (Component c in from.components)
                map[c] = to.Add((Component)Activator.CreateInstance(c.GetType()));
            foreach (Component c in from.components)
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v != null && map.TryGetValue(v, out object mapped))
                            v = mapped;
                        else if (v is IList && v.GetType().IsGenericType)
                            v = Activator.CreateInstance(v.GetType(), v);
                        f.SetValue(map[c], v);
                    }
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <param name="asset">true for a prefab: it stays out of the scene, as Unity keeps prefab assets.</param>
        public GameObject(string name, bool asset = false)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            if (!asset)
                live.Add(this);
        }

        /// <summary>
        /// Matches the exact name among all live objects, unlike Unity, which finds only active
        /// objects and also accepts a path with '/'.
        /// </summary>
        public static GameObject Find(string name) => live.Find(g => g.name == name);

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m)
                Engine.scripts.Add(m);
            return c;
        }

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

        internal void Destroy()
        {
            if (destroyed)
                return;
            destroyed = transform.destroyed = true;
            live.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.parent?.children.Remove(transform);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Destroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>Calls the named method, private ones too, once delay game seconds have passed.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        /// <summary>
        /// Each later step runs one frame after the last, whatever the routine yields, and nothing
        /// is returned. Unity instead waits for a yielded WaitForSeconds or nested coroutine and
        /// returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }
}
