// Stand-in for the Unity player loop: the scene, the lifecycle messages, coroutines, frames,
// scene loading, and the copying behind Object.Instantiate. Not a Unity API: this is what the
// host (examples/Host) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static bool building;

        /// <summary>Called with the scene's name after each load.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>Forgets the scene, the registered scenes, time, input, prefs and the random seed.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
            roots.Clear();
            scenes.Clear();
            sceneOrder.Clear();
            coroutines.Clear();
            destroys.Clear();
            SceneLoaded = null;
            pendingScene = null;
            building = false;
            Time.Reset();
            Input.Reset();
            Physics2D.Reset();
            PlayerPrefs.DeleteAll();
            Random.InitState(0);
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
        }

        public static void RegisterScene(string sceneName, Action build)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                sceneOrder.Add(sceneName);
            }
            scenes[sceneName] = build;
        }

        /// <summary>Takes the object and its children out of the scene: found, updated and sent nothing.</summary>
        public static GameObject HoldAsPrefab(GameObject go)
        {
            go.transform.SetParent(null, false);
            RemoveRoot(go);
            return go;
        }

        /// <summary>Every object in the scene, parents before children.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root.transform, all);
            }
            return all;
        }

        static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.owner);
            foreach (Transform child in t.children.ToArray())
            {
                Collect(child, all);
            }
        }

        internal static bool IsRoot(GameObject go) { return roots.Contains(go); }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        /// <summary>Replaces the scene with the one registered under that name, at once.</summary>
        public static void LoadScene(string sceneName)
        {
            Action build;
            if (!scenes.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered");
                return;
            }
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
            roots.Clear();
            coroutines.Clear();
            destroys.Clear();
            Physics2D.Reset();
            Input.ResetPointer();
            Application.loadedLevelName = sceneName;
            Application.loadedLevel = sceneOrder.IndexOf(sceneName);
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject root in roots.ToArray())
            {
                Activate(root.transform);
            }
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    Send(go, "OnLevelWasLoaded", Application.loadedLevel);
                }
            }
            if (SceneLoaded != null)
            {
                SceneLoaded(sceneName);
            }
        }

        internal static void RequestLoad(string sceneName) { pendingScene = sceneName; }

        /// <summary>Runs frames for that many seconds of unscaled steps.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>One frame: starts, fixed step and physics, pointer, updates, coroutines,
        /// destroys, then a requested scene load.</summary>
        public static void Step()
        {
            Time.BeginFrame();

            RunStarts();
            // Runs FixedUpdate and one physics step exactly once per Step whenever timeScale is
            // above zero. Unity instead runs as many fixed steps as the elapsed scaled time calls
            // for, which can be none or several in one frame.
            if (Time.timeScale > 0f)
            {
                foreach (MonoBehaviour mb in ActiveBehaviours())
                {
                    if (mb.started && Live(mb))
                    {
                        Send(mb, "FixedUpdate", null);
                    }
                }
                Physics2D.Step();
            }
            Input.DispatchPointer();
            foreach (MonoBehaviour mb in ActiveBehaviours())
            {
                if (mb.started && Live(mb))
                {
                    Send(mb, "Update", null);
                }
            }
            ResumeCoroutines(false);
            ResumeCoroutines(true);
            RunDestroys();
            Input.EndFrame();

            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.owner.activeInHierarchy;
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in ActiveBehaviours())
                {
                    if (!mb.started && mb.awoken && Live(mb))
                    {
                        mb.started = true;
                        any = true;
                        Send(mb, "Start", null);
                    }
                }
            }
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.enabled)
                        {
                            list.Add(mb);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>Every enabled component of type T on active objects in the scene.</summary>
        public static List<T> FindActive<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        T found = c as T;
                        Behaviour b = c as Behaviour;
                        if (found != null && (b == null || b.enabled))
                        {
                            list.Add(found);
                        }
                    }
                }
            }
            return list;
        }

        // ---------------------------------------------------------------- lifecycle

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            go.components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !building && go.activeInHierarchy)
            {
                Wake(mb);
            }
        }

        /// <summary>After the activity of go changed from was: Awake and OnEnable for what became
        /// active, and the end of coroutines for what did not stay active.</summary>
        internal static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now)
            {
                return;
            }
            if (now)
            {
                if (!building)
                {
                    Activate(go.transform);
                }
            }
            else
            {
                Deactivate(go.transform);
            }
        }

        static void Activate(Transform t)
        {
            if (!t.owner.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in t.owner.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                {
                    Wake(mb);
                }
            }
            foreach (Transform child in t.children.ToArray())
            {
                Activate(child);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake", null);
            }
            if (mb.enabled && !mb.destroyed && mb.owner.activeInHierarchy)
            {
                Send(mb, "OnEnable", null);
            }
        }

        /// <summary>
        /// Only stops coroutines and sends no OnDisable, unlike Unity, which calls OnDisable on
        /// each enabled behaviour of an object that becomes inactive.
        /// </summary>
        static void Deactivate(Transform t)
        {
            foreach (Component c in t.owner.components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in t.children)
            {
                Deactivate(child);
            }
        }

        /// <summary>Calls the message method by name, private ones too, on each MonoBehaviour of go.</summary>
        public static void Send(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                {
                    Send(mb, message, arg);
                }
            }
        }

        static void Send(MonoBehaviour mb, string message, object arg)
        {
            Type type = mb.GetType();
            string key = type.FullName + ":" + message;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = null;
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message && m.GetParameters().Length <= 1)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { arg };
            try
            {
                IEnumerator routine = method.Invoke(mb, args) as IEnumerator;
                if (routine != null)
                {
                    StartCoroutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the behaviour's own exception, so it escapes Step and the rest of the
                // frame is skipped. Unity instead logs an exception thrown in a message and goes
                // on with the other behaviours.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.routine = routine;
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, owner))
                {
                    c.done = true;
                }
            }
        }

        static void Advance(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.wait = c.routine.Current;
            c.frame = Time.frameCount;
            WaitForSeconds seconds = c.wait as WaitForSeconds;
            if (seconds != null)
            {
                c.resumeAt = Time.time + seconds.seconds;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.owner.activeInHierarchy)
                {
                    continue;
                }
                bool ready;
                if (c.wait is WaitForEndOfFrame)
                {
                    ready = endOfFrame;
                }
                else if (endOfFrame || c.frame >= Time.frameCount)
                {
                    ready = false;
                }
                else if (c.wait is WaitForSeconds)
                {
                    ready = Time.time >= c.resumeAt - 1e-5f;
                }
                else
                {
                    // Anything else yielded, including a Coroutine or an IEnumerator, resumes on
                    // the next frame. In Unity, yielding a Coroutine or an IEnumerator waits until
                    // that routine finishes.
                    ready = true;
                }
                if (ready)
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---------------------------------------------------------------- destroy

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null))
            {
                destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
            }
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> entry in destroys.ToArray())
            {
                if (entry.Value <= Time.time + 1e-5f)
                {
                    destroys.Remove(entry);
                    GameObject go = entry.Key as GameObject;
                    if (go != null)
                    {
                        DestroyNow(go);
                    }
                    else if (entry.Key is Component && !entry.Key.destroyed)
                    {
                        // A destroyed component is dropped with no OnDisable or OnDestroy call,
                        // unlike Unity, which sends both to an awoken behaviour.
                        Component c = (Component)entry.Key;
                        c.owner.components.Remove(c);
                        c.destroyed = true;
                        if (c is MonoBehaviour)
                        {
                            StopCoroutines((MonoBehaviour)c);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the objects destroyed without sending OnDisable or OnDestroy, which Unity calls on
        /// the awoken behaviours of a destroyed object.
        /// </summary>
        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            Deactivate(go.transform);
            Transform parent = go.transform.parentTransform;
            if (parent != null)
            {
                parent.children.Remove(go.transform);
            }
            else
            {
                RemoveRoot(go);
            }
            MarkDestroyed(go.transform);
        }

        static void MarkDestroyed(Transform t)
        {
            t.owner.destroyed = true;
            foreach (Component c in t.owner.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in t.children)
            {
                MarkDestroyed(child);
            }
        }

        // ---------------------------------------------------------------- instantiate

        /// <summary>Copies the object with its children and components into the scene; references
        /// inside the copied hierarchy point at the copies.</summary>
        internal static Object Instantiate(Object original, Transform parent)
        {
            // The parent argument is ignored and the copy always becomes a root object. Unity's
            // Instantiate(original, parent) instead makes the copy a child of parent.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source.transform, map).owner;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            AddRoot(copy);
            if (!building && copy.activeInHierarchy)
            {
                Activate(copy.transform);
            }
            return original is GameObject ? (Object)copy : map[original];
        }

        static Transform CopyTree(Transform source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.active = source.owner.active;
            go.tag = source.owner.tag;
            map[source.owner] = go;
            map[source] = go.transform;
            foreach (Component c in source.owner.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.children)
            {
                Transform childCopy = CopyTree(child, map);
                childCopy.parentTransform = go.transform;
                go.transform.children.Add(childCopy);
            }
            return go.transform;
        }

        /// <summary>Engine fields are copied unless [NonSerialized]; the game's own fields when
        /// public or [SerializeField], as Unity serializes them; delegates are not.</summary>
        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    // Public fields are copied whatever their type. Unity instead leaves fields of
                    // types it cannot serialize, such as Dictionary, at the values the constructor
                    // gives.
                    if (t.Assembly != engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    f.SetValue(copy, MapValue(f.GetValue(source), map));
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(MapValue(copy.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(MapValue(item, map));
                }
                return copy;
            }
            // Any other reference, such as an instance of a plain serializable class, is returned
            // as it is, so original and copy share it. Unity instead gives the copy its own
            // instance.
            return value;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
