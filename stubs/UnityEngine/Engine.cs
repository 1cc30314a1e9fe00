// Stand-in for the Unity player loop: the host's side of the engine stand-in. Not Unity's code. It keeps
// the scene, runs frames (Start, FixedUpdate, Update, due invokes, due destroys, a scene load), loads
// registered scenes and assets, takes key presses and button clicks, and writes the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The stand-in's screen and speaker: one line a change.</summary>
        public static Action<string> Log = Console.WriteLine;
        /// <summary>The file that keeps PlayerPrefs between runs.</summary>
        public static string PrefsPath = "playerprefs.json";
        public static bool HasQuit { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building, buildingAsset;
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        static List<string> clicksNext = new List<string>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static int sceneToLoad = -1;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>Builds an asset outside every scene: it gets no messages and Find does not see it.</summary>
        public static void RegisterAsset(string path, Func<Object> build)
        {
            buildingAsset = true;
            try { assets[path] = build(); }
            finally { buildingAsset = false; }
        }

        /// <summary>Starts a run: clears the scene and the clock, and loads the scene at that index.</summary>
        public static void Start(int buildIndex)
        {
            HasQuit = false;
            Time.time = 0f;
            keysNext.Clear();
            clicksNext.Clear();
            LoadScene(buildIndex);
        }

        public static void PressKey(KeyCode key)
        {
            keysNext.Add(key);
        }

        /// <summary>
        /// Clicks the button of that name in the next frame's Update, where a shown and enabled one
        /// takes it; a hidden object or a disabled button takes no click. False when no button has
        /// that name.
        /// </summary>
        public static bool Click(string buttonName)
        {
            if (!objects.Any(go => go.name == buttonName && go.GetComponent<Button>() != null)) return false;
            clicksNext.Add(buttonName);
            return true;
        }

        public static void RunFrame(float seconds)
        {
            if (HasQuit) return;
            Time.deltaTime = seconds;
            Time.time += seconds;
            keysDown = keysNext;
            keysNext = new HashSet<KeyCode>();
            List<string> clicks = clicksNext;
            clicksNext = new List<string>();
            Component[] live = objects.SelectMany(go => go.components).ToArray();
            foreach (Component c in live)
            {
                if (!Ready(c) || c.started) continue;
                c.started = true;
                Send(c, "Start");
            }
            foreach (Component c in live)
            {
                if (Ready(c) && c.started) Send(c, "FixedUpdate");
            }
            // Clicks come first in Update, as the event system runs before the scripts.
            foreach (string clicked in clicks)
            {
                Button button = objects.Where(go => go.name == clicked && go.activeInHierarchy).Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
                if (button != null && button.enabled) button.onClick.Invoke();
            }
            if (HasQuit) return;
            foreach (Component c in live)
            {
                if (Ready(c) && c.started) Send(c, "Update");
            }
            RunInvokes();
            foreach (KeyValuePair<Object, float> due in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(due);
                Kill(due.Key, true);
            }
            if (sceneToLoad >= 0) LoadScene(sceneToLoad);
            PlayerPrefs.Save();
        }

        internal static void Quit()
        {
            if (HasQuit) return;
            foreach (Component c in objects.SelectMany(go => go.components).ToArray())
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy) Send(c, "OnApplicationQuit");
            }
            HasQuit = true;
            PlayerPrefs.Save();
            Log("quit");
        }

        internal static void RequestScene(int buildIndex)
        {
            sceneToLoad = buildIndex;
        }

        static void LoadScene(int buildIndex)
        {
            sceneToLoad = -1;
            foreach (GameObject go in objects.ToArray()) Kill(go, false);
            invokes.Clear();
            destroys.Clear();
            Log("load scene " + buildIndex);
            building = true;
            try { scenes[buildIndex](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) Awaken(go);
            }
        }

        static bool Ready(Component c)
        {
            return !c.destroyed && c.awoken && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        /// <summary>Runs Awake on each component of an active object that has not had it yet.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || go.isAsset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken) continue;
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        /// <summary>A type's parameterless instance method of that name, whatever its access; looked up once.</summary>
        static MethodInfo Method(Type type, string method)
        {
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, method)] = info;
            }
            return info;
        }

        static void Send(Object target, string method)
        {
            MethodInfo info = Method(target.GetType(), method);
            if (info == null) return;
            try { info.Invoke(target, null); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
        }

        internal static void Error(Exception e)
        {
            Log("error " + e.GetType().Name + ": " + e.Message);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == target && i.method == method);
        }

        static void RunInvokes()
        {
            while (true)
            {
                Invocation next = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault();
                if (next == null) return;
                if (next.rate > 0f && !next.target.destroyed) next.due += next.rate;
                else invokes.Remove(next);
                if (next.target.destroyed) continue;
                if (Method(next.target.GetType(), next.method) == null)
                    Log("error Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
                else Send(next.target, next.method);
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void Kill(Object obj, bool logged)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            if (logged) Write(go, "destroy " + go.name);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            go.transform.parent = null;
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            invokes.RemoveAll(i => i.target.gameObject == go);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Copies the whole tree of a GameObject or component: names, shown state, components and
        /// their fields, with references inside the tree pointing at the copies.
        /// </summary>
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, clones);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in clones)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, clones);
            }
            Write(copy, "spawn " + copy.name);
            Awaken(copy);
            return (T)clones[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> clones)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            clones[source] = copy;
            clones[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                clones[c] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform made = CopyTree(child.gameObject, clones).transform;
                made.parent = copy.transform;
                copy.transform.children.Add(made);
            }
            return copy;
        }

        /// <summary>
        /// Copies what Unity would: every field of the engine's own components; of a script, its
        /// public and [SerializeField] fields.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> clones)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                bool script = type.Assembly != typeof(Engine).Assembly;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (script && !field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) continue;
                    object value = field.GetValue(from);
                    if (value is Object o && clones.TryGetValue(o, out Object cloned)) value = cloned;
                    field.SetValue(to, value);
                }
            }
            to.Remap(clones);
        }

        /// <summary>Logs a change of what shows, unless the object is an asset or a scene is being built.</summary>
        internal static void Write(GameObject go, string line)
        {
            if (!building && !go.isAsset) Log(line);
        }
    }
}
