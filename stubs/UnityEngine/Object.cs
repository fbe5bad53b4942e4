// Stand-in for the Unity engine (UnityEngine), not Unity itself: the scene objects and components
// that the game's scripts call, with the behaviour that they rely on. Host.cs drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(alive(a), alive(b));

        public static bool operator !=(Object a, Object b) => !(a == b);

        static Object alive(Object o) => o is null || o.destroyed ? null : o;

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;

        /// <summary>
        /// A deep copy of the object and its children; references into the original point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.copy(null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in copy.GetComponentsInChildren<Component>(true))
            {
                c.remap(map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.roots.Add(copy);
            Host.activate(copy);
            return (T)map[original];
        }

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        /// <summary>
        /// Keeps the root of whatever object is given; Unity applies DontDestroyOnLoad only to root
        /// GameObjects, or components on them, and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => Host.kept.Add((target as GameObject ?? (target as Component).gameObject).transform.root.gameObject);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        /// <summary>
        /// A plain field that takes any string here, while Unity throws when set to a tag that is
        /// not defined in its tag manager.
        /// </summary>
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true) { }

        private GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform();
            attach(transform);
            if (root)
            {
                Host.roots.Add(this);
            }
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            Host.show(this, "SetActive", value);
            Host.activeChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(need.type) == null)
                {
                    AddComponent(need.type);
                }
            }
            var c = (Component)Activator.CreateInstance(type);
            attach(c);
            Host.activate(this);
            return c;
        }

        private void attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
                }
            }
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : default;
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Host.send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in GetComponentsInChildren<Transform>(false))
            {
                received |= Host.send(t.gameObject, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Finds an active object of the scene by name, or by path such as "Form_land/白菜".
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            return Host.sceneObjects().FirstOrDefault(go => go.activeInHierarchy && Host.endsWith(go, path));
        }

        /// <summary>
        /// A tag that no object carries gives null here; Unity does the same for a defined tag but
        /// throws for one that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.sceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);

        internal GameObject copy(Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(name, false) { tag = tag, active = active };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component clone = c.copy();
                go.attach(clone);
                map[c] = clone;
            }
            if (parent != null)
            {
                go.transform.parent = parent;
                parent.children.Add(go.transform);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.copy(go.transform, map);
            }
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public void BroadcastMessage(string methodName, SendMessageOptions options) => gameObject.BroadcastMessage(methodName, null, options);

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => gameObject.BroadcastMessage(methodName, value, options);

        internal virtual Component copy()
        {
            // Every field is copied, private and non-serialized ones included, whereas Unity's
            // Instantiate copies only serialized fields and leaves the rest at their initial
            // values.
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            return c;
        }

        /// <summary>
        /// Points the copy's references to the original's objects at their copies.
        /// </summary>
        internal void remap(Dictionary<Object, Object> map)
        {
            // Only fields holding an Object or an Object array are remapped here; Unity also
            // remaps references held in serialized lists.
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object copy))
                    {
                        f.SetValue(this, copy);
                    }
                    else if (f.GetValue(this) is Object[] list && list.Any(e => e is not null && map.ContainsKey(e)))
                    {
                        var copies = (Object[])list.Clone();
                        for (int i = 0; i < copies.Length; i++)
                        {
                            if (copies[i] is not null && map.TryGetValue(copies[i], out Object e))
                            {
                                copies[i] = e;
                            }
                        }
                        f.SetValue(this, copies);
                    }
                }
            }
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get; internal set; }

        public Transform root => parent == null ? this : parent.root;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // Only parent positions are added, so the parents' rotation and scale are ignored,
            // unlike Unity, where position is the local position transformed through every parent.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            // Gives and sets the local rotation, while Unity's rotation is the world rotation that
            // includes the parents'.
            get => Quaternion.Euler(localEulerAngles);
            set => localEulerAngles = value.eulerAngles;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parent == null)
            {
                Host.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
            parent = p;
            if (p == null)
            {
                Host.roots.Add(gameObject);
            }
            else
            {
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            Host.activeChanged(gameObject, was);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    Host.enabledChanged(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakened;
        internal bool started;
        internal bool enabledCalled;

        internal override Component copy()
        {
            var c = (MonoBehaviour)base.copy();
            c.awakened = c.started = c.enabledCalled = false;
            return c;
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Host.startCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Host.stopCoroutines(c => c.routine == routine);

        public void StopCoroutine(Coroutine routine) => Host.stopCoroutines(c => c == routine);

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.time + time });
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal object wait;
        internal float waitStart;
        internal int waitFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class CustomYieldInstruction : IEnumerator
    {
        public virtual bool keepWaiting => false;

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset() { }
    }

    /// <summary>
    /// The host's clock is the only clock, so real time and game time are the same here.
    /// </summary>
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;

        public WaitForSecondsRealtime(float time) => until = Time.time + time;

        public override bool keepWaiting => Time.time < until - Host.Epsilon;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }
}
