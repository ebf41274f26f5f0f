// Stand-in for the Unity engine's player loop (UnityEngine is not on this machine): scenes, the
// order of messages, Invoke, coroutines, Destroy, copies of object trees and one frame of time.
// The example registers the scenes and calls Frame(); nothing here draws or plays sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Scheduled { public MonoBehaviour target; public string method; public IEnumerator routine; public float due; public int frame; }
        class PendingDestroy { public Object obj; public float due; }

        public static float frameTime = 0.02f;
        public static string sceneName;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<GameObject> roots = new List<GameObject>();
        static readonly List<Scheduled> scheduled = new List<Scheduled>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static string pendingScene;
        static int frameCount;
        static float fixedAccumulator;

        public static void Register(string name, Action build) { scenes[name] = build; }

        public static void LoadScene(string name)
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            roots = new List<GameObject>();
            scheduled.Clear();
            destroys.Clear();
            Physics.Reset();
            sceneName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (GameObject root in roots.ToArray()) Awaken(root);
        }

        internal static void RequestScene(string name)
        {
            if (scenes.ContainsKey(name)) pendingScene = name;
            else Console.WriteLine("LoadLevel: no scene named " + name);
        }

        /// <summary>Takes an object tree out of the scene, as a prefab asset that only copies run.</summary>
        public static GameObject Prefab(GameObject go) { RemoveRoot(go); return go; }

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static bool IsLive(GameObject go) { return !building && !go.destroyed && roots.Contains(go.transform.root.gameObject); }

        static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
        {
            if (activeOnly && !go.activeSelf) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Tree(child.gameObject, activeOnly)) yield return g;
        }

        /// <summary>Every live object of the scene that is active in the hierarchy, parents first.</summary>
        public static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) list.AddRange(Tree(root, true));
            return list;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in ActiveObjects()) if (go.name == name) return go;
            return null;
        }

        public static List<T> FindAll<T>() where T : Component
        {
            var list = new List<T>();
            foreach (GameObject go in ActiveObjects())
                foreach (Component c in go.components.ToArray()) if (c is T t && !c.destroyed) list.Add(t);
            return list;
        }

        internal static void Awaken(GameObject go) { if (go.activeInHierarchy) Enable(go); }
        internal static void AwakenComponent(Component c) { if (c.gameObject.activeInHierarchy) EnableComponent(c); }

        internal static void Enable(GameObject go)
        {
            foreach (GameObject g in Tree(go, true))
                foreach (Component c in g.components.ToArray()) EnableComponent(c);
        }

        static void EnableComponent(Component c)
        {
            if (!c.awoken) { c.awoken = true; Call(c, "Awake", null); }
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null);
        }

        internal static void Disable(GameObject go)
        {
            foreach (GameObject g in Tree(go, false))
            {
                if (g != go && !g.activeSelf) continue;
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b && b.enabled && c.awoken) Call(c, "OnDisable", null);
            }
        }

        /// <summary>Calls a message by name, public or private, as Unity does; an exception is printed and play goes on.</summary>
        public static object Call(Component c, string name, object arg)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return null;
            Type type = c.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Console.WriteLine("Exception in " + type.Name + "." + name + ": " + inner.GetType().Name + ": " + inner.Message);
                return null;
            }
        }

        internal static void Schedule(MonoBehaviour target, string method, IEnumerator routine, float delay)
        {
            var s = new Scheduled { target = target, method = method, routine = routine, due = Time.time + delay, frame = frameCount };
            if (routine == null) scheduled.Add(s);
            else Resume(s);
        }

        static void Resume(Scheduled s)
        {
            bool more;
            try { more = s.routine.MoveNext(); }
            catch (Exception e) { Console.WriteLine("Exception in coroutine of " + s.target.GetType().Name + ": " + e.Message); more = false; }
            if (!more) return;
            // Only WaitForSeconds sets a delay here; any other yielded value, such as
            // WaitForEndOfFrame or WaitUntil, resumes after one frame, unlike Unity, which waits
            // for what each of them asks.
            s.due = Time.time + (s.routine.Current is WaitForSeconds w ? w.seconds : 0f);
            s.frame = frameCount;
            scheduled.Add(s);
        }

        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new PendingDestroy { obj = obj, due = Time.time + t }); }

        /// <summary>
        /// Sends neither OnDisable nor OnDestroy to the removed components, unlike Unity, which
        /// calls both when it destroys an object or unloads its scene.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Tree(go, false))
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else RemoveRoot(go);
            }
            else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        internal static GameObject OwnerOf(Object o) { return o is GameObject g ? g : ((Component)o).gameObject; }

        /// <summary>Copies a whole object tree; references inside it point at the copies, as Instantiate does.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, unlike Unity, which appends (Clone) to the name
            // of an instantiated object.
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engine = src.GetType().Assembly == typeof(Host).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            // A generic collection is copied with its elements as they are, so objects inside it
            // still point at the original tree, unlike arrays here and unlike Unity, which remaps
            // references in serialized lists to the copies.
            if (v is ICollection && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
            return v;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (MonoBehaviour m in FindAll<MonoBehaviour>()) if (m.enabled) list.Add(m);
            return list;
        }

        /// <summary>Sends a message to every active behaviour, as Unity does for OnApplicationPause and OnApplicationQuit.</summary>
        public static void Send(string message, object value = null)
        {
            foreach (MonoBehaviour m in Behaviours())
                if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, message, value);
        }

        /// <summary>One frame of the player loop, frameTime seconds long.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.unscaledDeltaTime = frameTime;
            float scaled = frameTime * Time.timeScale;
            foreach (MonoBehaviour m in Behaviours())
                if (!m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy) { m.started = true; Call(m, "Start", null); }

            fixedAccumulator += scaled;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
                Physics.Step();
            }

            Time.deltaTime = scaled;
            Time.time += scaled;
            Send("Update");
            foreach (NavMeshAgent agent in FindAll<NavMeshAgent>()) agent.Move(scaled);
            foreach (Animator animator in FindAll<Animator>()) animator.Step();
            RunScheduled();
            Send("LateUpdate");
            foreach (PendingDestroy d in destroys.ToArray())
                if (d.due <= Time.time + 1e-6f) { destroys.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        static void RunScheduled()
        {
            foreach (Scheduled s in scheduled.ToArray())
            {
                if (s.due > Time.time + 1e-6f || s.frame >= frameCount) continue;
                scheduled.Remove(s);
                if (s.target == null) continue;
                if (s.routine == null) Call(s.target, s.method, null);
                else if (s.target.gameObject.activeInHierarchy) Resume(s);
            }
        }

        /// <summary>Runs frames for the given seconds of real time.</summary>
        public static void Wait(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / frameTime); frames > 0; frames--) Frame();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
