// Stand-in for the Unity engine: the frame loop of Unity's player, which the program that hosts the
// scenes drives with its own clock (so tests step time without waiting). Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        internal const float Epsilon = 0.0001f;

        internal struct Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Queue<Action> messages = new Queue<Action>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool building;

        internal static string sceneName;
        internal static int frameCount;

        static Host()
        {
            // gb2312 and the other code pages come with Unity's runtime.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// The scene named so is made by build, which creates its objects as a scene file holds them.
        /// </summary>
        public static void registerScene(string name, Action build) => scenes[name] = build;

        /// <summary>
        /// An object that stays out of the scene, to be copied with Object.Instantiate.
        /// </summary>
        public static GameObject prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        public static void loadScene(string name)
        {
            foreach (GameObject go in roots.Where(go => !kept.Contains(go)).ToList())
            {
                destroyNow(go);
            }
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            sceneName = name;
            foreach (GameObject go in roots.ToList())
            {
                activate(go);
            }
        }

        /// <summary>
        /// Runs frames of 1/30 s for the given time.
        /// </summary>
        public static void runFrames(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++)
            {
                frame(1f / 30);
            }
        }

        public static void frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            while (messages.Count > 0)
            {
                messages.Dequeue()();
            }
            foreach (AsyncOperation load in loads.ToList())
            {
                load.advance();
            }
            foreach (MonoBehaviour m in behaviours.ToList().Where(m => !m.started && live(m)))
            {
                m.started = true;
                call(m, "Start");
            }
            foreach (MonoBehaviour m in behaviours.ToList().Where(m => m.started && live(m)))
            {
                call(m, "Update");
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.stopped || co.owner.destroyed)
                {
                    coroutines.Remove(co);
                }
                else if (ready(co))
                {
                    step(co);
                }
            }
            foreach (Invocation i in invokes.Where(i => Time.time >= i.at - Epsilon).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed)
                {
                    call(i.owner, i.method);
                }
            }
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go)
                {
                    destroyNow(go);
                }
                else if (o is Component c && !c.destroyed)
                {
                    c.gameObject.components.Remove(c);
                    finish(c);
                }
            }
        }

        /// <summary>
        /// Delivers an action on the main loop, at the start of the next frame.
        /// </summary>
        public static void post(Action action) => messages.Enqueue(action);

        /// <summary>
        /// Drops every object, coroutine and saved setting, as a new start of the player.
        /// </summary>
        public static void reset()
        {
            foreach (GameObject go in roots.ToList())
            {
                foreach (Component c in go.GetComponentsInChildren<Component>(true))
                {
                    c.destroyed = c.gameObject.destroyed = true;
                }
            }
            roots.Clear();
            kept.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            loads.Clear();
            behaviours.Clear();
            coroutines.Clear();
            messages.Clear();
            scenes.Clear();
            sceneName = null;
            frameCount = 0;
            Time.time = 0;
            // Saved settings go too, whereas in Unity PlayerPrefs are written to disk and outlive
            // a restart of the player.
            PlayerPrefs.DeleteAll();
            AndroidJavaClass.statics.Clear();
            Screen.SetResolution(1080, 1920, true);
        }

        private static bool live(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

        internal static IEnumerable<GameObject> sceneObjects() => roots.ToList().SelectMany(go => go.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject);

        private static bool inScene(GameObject go) => roots.Contains(go.transform.root.gameObject);

        internal static bool endsWith(GameObject go, string[] path)
        {
            Transform t = go.transform;
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.name != path[i])
                {
                    return false;
                }
            }
            return true;
        }

        internal static string pathOf(GameObject go) => go.transform.parent == null ? go.name : pathOf(go.transform.parent.gameObject) + "/" + go.name;

        /// <summary>
        /// The screen: one line for each change that a player would see.
        /// </summary>
        internal static void show(Component c, string member, object value) => show(c.gameObject, member, value);

        internal static void change<T>(Component c, string member, ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                show(c, member, value);
            }
        }

        internal static void show(GameObject go, string member, object value)
        {
            if (!building && inScene(go))
            {
                Console.WriteLine(pathOf(go) + ": " + member + " = " + format(value));
            }
        }

        private static string format(object value) => value switch
        {
            null => "null",
            bool b => b ? "true" : "false",
            float f => f.ToString(CultureInfo.InvariantCulture),
            _ => value.ToString(),
        };

        internal static void activeChanged(GameObject go, bool was)
        {
            if (go.activeInHierarchy && !was)
            {
                activate(go);
            }
            else if (!go.activeInHierarchy && was)
            {
                deactivate(go);
            }
        }

        /// <summary>
        /// Awake on first activation, then OnEnable, for the object and its active children.
        /// </summary>
        internal static void activate(GameObject go)
        {
            if (building || !go.activeInHierarchy || !inScene(go))
            {
                return;
            }
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!m.awakened)
                {
                    m.awakened = true;
                    behaviours.Add(m);
                    call(m, "Awake");
                }
                if (m.enabled && !m.enabledCalled && go.activeInHierarchy)
                {
                    m.enabledCalled = true;
                    call(m, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                activate(child.gameObject);
            }
        }

        private static void deactivate(GameObject go)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
            {
                stopCoroutines(c => c.owner == m);
                disable(m);
            }
            foreach (Transform child in go.transform.children.ToList().Where(t => t.gameObject.activeSelf))
            {
                deactivate(child.gameObject);
            }
        }

        private static void disable(MonoBehaviour m)
        {
            if (m.enabledCalled)
            {
                m.enabledCalled = false;
                call(m, "OnDisable");
            }
        }

        internal static void enabledChanged(Behaviour b)
        {
            if (b is MonoBehaviour m && m.awakened && m.gameObject.activeInHierarchy)
            {
                if (m.enabled)
                {
                    m.enabledCalled = true;
                    call(m, "OnEnable");
                }
                else
                {
                    disable(m);
                }
            }
        }

        private static void destroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                deactivate(go);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                destroyNow(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                finish(c);
            }
            go.destroyed = true;
            roots.Remove(go);
            kept.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        private static void finish(Component c)
        {
            if (c is MonoBehaviour m)
            {
                disable(m);
                if (m.awakened)
                {
                    call(m, "OnDestroy");
                }
                behaviours.Remove(m);
            }
            c.destroyed = true;
        }

        internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            step(co);
            return co;
        }

        /// <summary>
        /// A coroutine stopped from inside itself ends at its next yield.
        /// </summary>
        internal static void stopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(which).ToList())
            {
                co.stopped = true;
            }
        }

        /// <summary>
        /// Any other yielded value, a Coroutine or a plain IEnumerator included, resumes on the
        /// next frame here, whereas Unity waits for a yielded coroutine or nested enumerator to
        /// finish.
        /// </summary>
        private static bool ready(Coroutine co) => co.wait switch
        {
            WaitForSeconds w => Time.time >= co.waitStart + w.seconds - Epsilon,
            AsyncOperation a => a.isDone,
            CustomYieldInstruction c => !c.keepWaiting,
            _ => frameCount > co.waitFrame,
        };

        private static void step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more || co.stopped)
            {
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            co.waitStart = Time.time;
            co.waitFrame = frameCount;
        }

        /// <summary>
        /// Delivers a message to the object's scripts, private methods included; a method with no
        /// parameter takes a message sent with an argument.
        /// </summary>
        internal static bool send(GameObject go, string name, object value)
        {
            bool received = false;
            if (go.activeInHierarchy)
            {
                foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
                {
                    received |= call(m, name, value);
                }
            }
            return received;
        }

        public static MethodInfo method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        private static bool call(MonoBehaviour m, string name, object value = null)
        {
            MethodInfo mi = method(m.GetType(), name);
            if (mi == null)
            {
                return false;
            }
            try
            {
                mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}

namespace com.unity3d.player
{
    /// <summary>
    /// The Java side's way back to the scripts, delivered to the named object on the main loop.
    /// </summary>
    public static class UnityPlayer
    {
        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            UnityEngine.Host.post(() =>
            {
                UnityEngine.GameObject target = UnityEngine.GameObject.Find(gameObject);
                if (target == null)
                {
                    UnityEngine.Debug.LogError("SendMessage: object " + gameObject + " not found!");
                }
                else
                {
                    target.SendMessage(methodName, message);
                }
            });
        }
    }
}
