// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// names, the implicit bool and == of destroyed objects, Instantiate (whole hierarchy, references inside the
// clone remapped), Destroy at the end of the frame, DontDestroyOnLoad, Find, components, active state.
// Lifecycle calls (Awake, OnEnable, Start, Update...) are made by StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool destroyPending;

        public virtual string name { get => _name; set => _name = value ?? ""; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => $"{name} ({GetType().Name})";

        public static T Instantiate<T>(T original) where T : Object => Cloner.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Cloner.Instantiate(original, position, rotation);

        public static void Destroy(Object obj) => Engine.Destroy(obj, false);
        public static void DestroyImmediate(Object obj) => Engine.Destroy(obj, true);
        public static void DontDestroyOnLoad(Object target)
        {
            // Marks the root of whatever hierarchy the target is in. Unity instead warns and does
            // not keep a target that is not a root, and it also accepts assets, which are skipped
            // here.
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        [NonSerialized] internal bool keep;          // DontDestroyOnLoad
        [NonSerialized] internal bool isAsset;       // a prefab or loaded asset: not in the scene
        [NonSerialized] internal bool lenient;       // a blank placeholder: missing layout is made up on demand
        [NonSerialized] internal Transform transformValue;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform)) { }
        internal GameObject(string name, Type transformType)
        {
            this.name = name;
            transformValue = (Transform)Activator.CreateInstance(transformType, true);
            transformValue.Attach(this);
            components.Add(transformValue);
            isAsset = Engine.creatingAssets;
            Engine.AddRoot(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform => transformValue;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transformValue; t != null; t = t.parentValue)
                    if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool before = activeInHierarchy;
            activeSelfValue = value;
            Engine.NoteActive(this, value);
            bool after = activeInHierarchy;
            if (before != after) Engine.HierarchyActiveChanged(this, after);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            var found = FindComponent(type);
            if (found != null) return found;
            // On a lenient placeholder, a missing concrete component is added and returned,
            // whereas Unity never adds one here and gives null.
            if (lenient && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface) return AddComponent(type);
            return null;
        }
        internal Component FindComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(transformValue, list, includeInactive);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (var c in t.gameObject.components) if (c is T x && !c.destroyed) list.Add(x);
            foreach (var ch in t.childrenList) Collect(ch, list, includeInactive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
                return type.IsInstanceOfType(transformValue) ? transformValue : Placeholders.ConvertTransform(this, type);
            // Components named by the new one's RequireComponent attributes are not added
            // alongside it, unlike in Unity.
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }


        /// <summary>An active object by name, or by path ("a/b/c": c, a child of b, a child of a).</summary>
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            foreach (var go in Engine.AllObjects(false))
                if (go.name == path[path.Length - 1] && go.activeInHierarchy && OnPath(go.transform, path)) return go;
            return null;
        }
        static bool OnPath(Transform t, string[] path)
        {
            for (int i = path.Length - 2; i >= 0; i--)
            {
                t = t.parentValue;
                if (path[i] == "") return i == 0 && t == null;   // a leading "/": from a root
                if (t == null || t.gameObject.name != path[i]) return false;
            }
            return true;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        internal virtual void Attach(GameObject go) { owner = go; }
        public GameObject gameObject => owner;
        public Transform transform => owner?.transformValue;
        public override string name
        {
            get => owner != null ? owner.name : base.name;
            set
            {
                if (owner != null) owner.name = value;
                else base.name = value;
            }
        }
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (owner != null && owner.activeInHierarchy) Engine.EnabledChanged(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class ScriptableObject : Object { }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped; Unity's HeaderAttribute keeps it in its header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    public class UnityException : Exception { public UnityException(string message) : base(message) { } }
}
