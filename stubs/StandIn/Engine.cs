// The engine stand-in's frame loop and scene manager (what Unity's player does around the scripts):
// Awake when a component is added to an active object, OnEnable/OnDisable, Start before the first Update,
// Update, coroutines (null, WaitForSeconds on game time, WaitForEndOfFrame, nested), LateUpdate,
// destruction at the end of the frame, and scene loads that keep DontDestroyOnLoad objects and run the
// builder that the host registered for the scene's name. A frame lasts 1 / Application.targetFrameRate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        internal static bool creatingAssets;
        static bool buildingScene;
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        static readonly Dictionary<string, (int index, Action build)> scenes =
            new Dictionary<string, (int, Action)>(StringComparer.OrdinalIgnoreCase);
        static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        public static string ActiveSceneName { get; private set; } = "";
        public static int ActiveSceneIndex { get; private set; } = -1;
        public static bool QuitRequested { get; internal set; }
        public static bool SceneLoadPending => pendingScene != null;
        /// <summary>Exceptions thrown by scripts, logged and swallowed as Unity does.</summary>
        public static readonly List<Exception> ScriptExceptions = new List<Exception>();
        /// <summary>Screen changes (texts set, objects shown or hidden) since the host last took them.</summary>
        public static readonly List<(string kind, Object target, string value, string old)> Changes =
            new List<(string, Object, string, string)>();

        /// <summary>Forget everything: a fresh player (used by the host before it starts, and by tests).</summary>
        public static void Reset()
        {
            roots.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            later.Clear();
            scenes.Clear();
            Changes.Clear();
            ScriptExceptions.Clear();
            pendingScene = null;
            ActiveSceneName = "";
            ActiveSceneIndex = -1;
            QuitRequested = false;
            buildingScene = false;
            creatingAssets = false;
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            Screen.Reset();
            Placeholders.Reset();
            AssetBundle.Reset();
            Camera.Reset();
            foreach (var a in ResetActions) a();
        }
        /// <summary>Static state of other stand-ins that a fresh player clears.</summary>
        public static readonly List<Action> ResetActions = new List<Action>();

        public static void RegisterScene(string name, int buildIndex, Action build) => scenes[name] = (buildIndex, build);

        /// <summary>Assets (prefabs) are made inside this call: they are not part of any scene.</summary>
        public static T CreateAsset<T>(Func<T> make)
        {
            bool was = creatingAssets;
            creatingAssets = true;
            T made;
            try { made = make(); } finally { creatingAssets = was; }
            if (made is GameObject go) Placeholders.Wire(go.transform);
            return made;
        }

        public static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingScene = name;
        }

        /// <summary>Loads a scene at once (the player's first scene).</summary>
        public static void LoadSceneNow(string name) { pendingScene = name; ProcessSceneLoad(); }

        static void ProcessSceneLoad()
        {
            string name = pendingScene;
            pendingScene = null;
            var (index, build) = scenes[name];
            foreach (var go in roots.ToArray())
                if (!go.keep) DestroyNow(go);
            coroutines.RemoveAll(c => c.coroutine.owner == null || c.coroutine.owner.destroyed);
            ActiveSceneName = FindSceneName(name);
            ActiveSceneIndex = index;
            var before = new HashSet<GameObject>(roots);
            buildingScene = true;
            try { build(); }
            finally { buildingScene = false; }
            var created = roots.FindAll(r => !before.Contains(r));
            Placeholders.WireScene(created);
            foreach (var go in created) AwakeTree(go.transform);
        }
        static string FindSceneName(string name)
        {
            foreach (var k in scenes.Keys)
                if (string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) return k;
            return name;
        }

        internal static void AddRoot(GameObject go) { if (!go.isAsset && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);
        internal static void SetAsset(GameObject go, bool asset)
        {
            go.isAsset = asset;
            foreach (var c in go.transform.childrenList) SetAsset(c.gameObject, asset);
        }

        public static IEnumerable<GameObject> AllObjects(bool includeInactive)
        {
            foreach (var r in roots.ToArray())
                foreach (var go in Walk(r.transform, includeInactive)) yield return go;
        }
        static IEnumerable<GameObject> Walk(Transform t, bool includeInactive)
        {
            var go = t.gameObject;
            if (go.destroyed || (!includeInactive && !go.activeSelf)) yield break;
            yield return go;
            foreach (var c in t.childrenList.ToArray())
                foreach (var x in Walk(c, includeInactive)) yield return x;
        }
        public static IEnumerable<Component> AllComponents(bool includeInactive)
        {
            foreach (var go in AllObjects(includeInactive))
                foreach (var c in go.components.ToArray())
                    if (!c.destroyed) yield return c;
        }

        // ---- lifecycle ----

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && !buildingScene && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabledValue && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void AwakeTree(Transform t)
        {
            var go = t.gameObject;
            if (go.destroyed || !go.activeSelf || go.isAsset) return;
            foreach (var c in go.components.ToArray()) if (c is MonoBehaviour mb) Awaken(mb);
            foreach (var ch in t.childrenList.ToArray()) AwakeTree(ch);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            if (buildingScene || go.isAsset) return;
            if (active) { ActivateTree(go.transform); return; }
            DeactivateTree(go.transform);
        }
        static void ActivateTree(Transform t)
        {
            var go = t.gameObject;
            if (!go.activeSelf || go.destroyed) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    if (!mb.awoken) Awaken(mb);
                    else if (mb.enabledValue) Send(mb, "OnEnable");
                }
            foreach (var ch in t.childrenList.ToArray()) ActivateTree(ch);
        }
        static void DeactivateTree(Transform t)
        {
            var go = t.gameObject;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && mb.enabledValue)
                {
                    Send(mb, "OnDisable");
                    StopCoroutines(mb);
                }
            foreach (var ch in t.childrenList.ToArray()) if (ch.gameObject.activeSelf) DeactivateTree(ch);
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            // The message is sent even when the object is inactive in the hierarchy, whereas Unity
            // sends OnEnable and OnDisable only to behaviours on active objects.
            if (b is MonoBehaviour mb && mb.awoken) Send(mb, value ? "OnEnable" : "OnDisable");
        }

        internal static void NoteActive(GameObject go, bool value)
        {
            if (!go.isAsset) Changes.Add((value ? "shown" : "hidden", go, null, null));
        }
        internal static void NoteText(Object target, string value, string old)
        {
            if (target is Component c && c.gameObject != null && !c.gameObject.isAsset) Changes.Add(("text", target, value, old));
        }

        static MethodInfo FindMethod(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out var m)) return m;
            for (var x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
            {
                m = x.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, Type.EmptyTypes, null);
                if (m != null) break;
            }
            methodCache[(t, name)] = m;
            return m;
        }

        internal static bool Send(MonoBehaviour mb, string message)
        {
            var m = FindMethod(mb.GetType(), message);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(mb, null);
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex, mb.name + "." + message); }
            return true;
        }

        public static void LogException(Exception ex, string where = null)
        {
            ScriptExceptions.Add(ex);
            Console.Error.WriteLine((where == null ? "" : "[" + where + "] ") + ex.GetType().Name + ": " + ex.Message
                + "\n" + ex.StackTrace);
        }

        // ---- the frame ----

        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var c in AllComponents(false))
                if (c is MonoBehaviour mb && mb.awoken && mb.enabledValue) list.Add(mb);
            return list;
        }
        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabledValue && mb.gameObject.activeInHierarchy;

        static List<Action> later = new List<Action>();
        /// <summary>Runs an outside service's callback at the start of the next frame, as an asynchronous answer.</summary>
        public static void NextFrame(Action a) => later.Add(a);

        /// <summary>Runs one frame of the player.</summary>
        public static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            var due = later;
            later = new List<Action>();
            foreach (var a in due)
                try { a(); } catch (Exception e) { LogException(e); }
            // This frame sends no FixedUpdate, which Unity calls on its physics steps before
            // Update.
            var live = LiveBehaviours();
            foreach (var mb in live)
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (var mb in live)
                if (Live(mb))
                {
                    if (!mb.started)
                    {
                        mb.started = true;
                        Send(mb, "Start");
                    }
                    Send(mb, "Update");
                }
            ResumeCoroutines(Wait.NextFrame);
            foreach (var mb in LiveBehaviours())
                if (mb.started && Live(mb)) Send(mb, "LateUpdate");
            ResumeCoroutines(Wait.EndOfFrame);
            FlushDestroyed();
            Input.EndFrame();
            if (pendingScene != null) ProcessSceneLoad();
        }

        // ---- destruction ----

        internal static void Destroy(Object obj, bool immediate)
        {
            if (obj is null || obj.destroyed) return;
            if (immediate) { DestroyNow(obj); return; }
            if (!obj.destroyPending) { obj.destroyPending = true; destroyQueue.Add(obj); }
        }
        static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var ch in go.transform.childrenList.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c, go.activeInHierarchy);
                go.destroyed = true;
                if (go.transform.parentValue != null) go.transform.parentValue.childrenList.Remove(go.transform);
                else roots.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform destroys its whole GameObject in this stub, while Unity
                // refuses to destroy a Transform component and logs an error instead.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (active && mb.enabledValue) Send(mb, "OnDisable");
                Send(mb, "OnDestroy");
                StopCoroutines(mb);
            }
            c.destroyed = true;
        }

        // ---- coroutines ----

        enum Wait { NextFrame, Seconds, EndOfFrame, Other }
        sealed class CoroutineState
        {
            public Coroutine coroutine;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Wait wait;
            public double wakeTime;
            public object waitingOn;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            var st = new CoroutineState { coroutine = co };
            st.stack.Push(routine);
            Step(st);
            if (!co.done) coroutines.Add(st);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var s in coroutines) if (s.coroutine.owner == mb) s.coroutine.done = true;
            coroutines.RemoveAll(s => s.coroutine.owner == mb);
        }

        static void Step(CoroutineState st)
        {
            while (st.stack.Count > 0)
            {
                var e = st.stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    LogException(ex);
                    st.coroutine.done = true;
                    return;
                }
                if (!more) { st.stack.Pop(); continue; }
                var y = e.Current;
                st.waitingOn = null;
                switch (y)
                {
                    case null: st.wait = Wait.NextFrame; return;
                    case WaitForSeconds w:
                        st.wait = Wait.Seconds;
                        st.wakeTime = Time.timeDouble + w.seconds;
                        return;
                    case WaitForEndOfFrame _: st.wait = Wait.EndOfFrame; return;
                    case IEnumerator nested: st.stack.Push(nested); continue;
                    default:
                        st.wait = Wait.Other;
                        st.waitingOn = y;
                        return;
                }
            }
            st.coroutine.done = true;
        }

        static bool Ready(CoroutineState st, Wait phase)
        {
            switch (st.wait)
            {
                case Wait.NextFrame: return phase == Wait.NextFrame;
                case Wait.Seconds: return phase == Wait.NextFrame && Time.timeDouble >= st.wakeTime - 1e-9;
                case Wait.EndOfFrame: return phase == Wait.EndOfFrame;
                default:
                    if (phase != Wait.NextFrame) return false;
                    switch (st.waitingOn)
                    {
                        case Coroutine c: return c.done;
                        case AsyncOperation op: return op.isDone;
                        default: return true;
                    }
            }
        }

        static void ResumeCoroutines(Wait phase)
        {
            foreach (var st in coroutines.ToArray())
            {
                if (st.coroutine.done) continue;
                var owner = st.coroutine.owner;
                if (owner == null || owner.destroyed || !owner.gameObject.activeInHierarchy) { st.coroutine.done = true; continue; }
                if (Ready(st, phase)) Step(st);
            }
            coroutines.RemoveAll(s => s.coroutine.done);
        }


        /// <summary>True while some script waits on game time or on an operation, or a scene load is due.</summary>
        public static bool Busy
        {
            get
            {
                if (pendingScene != null || later.Count > 0) return true;
                foreach (var c in coroutines) if (!c.coroutine.done) return true;
                return false;
            }
        }
    }
}
