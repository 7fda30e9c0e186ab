// The engine stand-in's answer to missing art (scenes, prefabs, Resources): blank placeholders.
// When a scene is built, a component's null serialized fields are wired as the scene would wire them:
// a project component type gets the scene's one instance, an engine type gets a blank placeholder named
// after the field (one per name in a scene; an object that the host made under that name is used first).
// Placeholder objects are lenient: GetChild makes blank children, GetComponent adds a blank component.
// Also: Instantiate's clone of a whole hierarchy, with references inside the clone remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Placeholders
    {
        static readonly Assembly engineAssembly = typeof(Object).Assembly;
        static Dictionary<string, GameObject> byName = new Dictionary<string, GameObject>();
        internal static void Reset() => byName = new Dictionary<string, GameObject>();

        internal static bool IsProjectType(Type t) => t.Assembly != engineAssembly;

        /// <summary>A blank object, asset or component of the type asked for, named after its path or field.</summary>
        public static Object Blank(Type type, string name)
        {
            if (type == typeof(Object)) type = typeof(GameObject);
            if (type == typeof(GameObject)) return new GameObject(name) { lenient = true };
            if (typeof(Component).IsAssignableFrom(type))
                return new GameObject(name) { lenient = true }.AddComponent(type);
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static void BlankChild(Transform parent, string name)
        {
            var go = new GameObject(name, parent is RectTransform ? typeof(RectTransform) : typeof(Transform))
            {
                lenient = true,
                isAsset = parent.gameObject.isAsset
            };
            Engine.RemoveRoot(go);
            go.transform.parentValue = parent;
            parent.childrenList.Add(go.transform);
            go.layer = parent.gameObject.layer;
        }

        internal static Transform ConvertTransform(GameObject go, Type type)
        {
            var old = go.transformValue;
            var t = (Transform)Activator.CreateInstance(type, true);
            t.Attach(go);
            t.localPositionValue = old.localPositionValue;
            t.localRotationValue = old.localRotationValue;
            t.localScaleValue = old.localScaleValue;
            t.parentValue = old.parentValue;
            t.childrenList = old.childrenList;
            foreach (var c in t.childrenList) c.parentValue = t;
            if (old.parentValue != null) old.parentValue.childrenList[old.parentValue.childrenList.IndexOf(old)] = t;
            go.components[go.components.IndexOf(old)] = t;
            go.transformValue = t;
            return t;
        }

        /// <summary>Wires the null serialized fields of the scene's new objects (see the file's header).</summary>
        static List<Component> sceneComponents = new List<Component>();
        static Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();
        static int CountInScene(Type t)
        {
            int n = 0;
            foreach (var x in sceneComponents)
                if (x.GetType() == t) n++;
            return n;
        }

        internal static void WireScene(List<GameObject> created)
        {
            byName = new Dictionary<string, GameObject>();
            parts = new Dictionary<string, GameObject>();
            var all = new List<GameObject>();
            foreach (var r in created) Collect(r.transform, all);
            sceneComponents = new List<Component>();
            foreach (var go in all) sceneComponents.AddRange(go.components);
            foreach (var go in all) if (!go.lenient && !byName.ContainsKey(go.name)) byName[go.name] = go;
            foreach (var go in all) WireObject(go);
        }

        /// <summary>Marks a host-made object as a blank placeholder (lenient about missing layout).</summary>
        public static GameObject Lenient(GameObject go) { go.lenient = true; return go; }

        /// <summary>Wires a prefab (an asset): placeholders for its fields become its own children.</summary>
        public static void Wire(Transform root)
        {
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (var go in all) WireObject(go);
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (var c in t.childrenList) Collect(c, list);
        }

        static void WireObject(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour && IsProjectType(c.GetType())) WireFields(c);
        }

        internal static bool Serialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        static void WireFields(Component c)
        {
            for (var t = c.GetType(); t != null && IsProjectType(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f)) continue;
                    var v = f.GetValue(c);
                    if (v is Object uo ? !(uo is null) : v != null) continue;
                    var value = ValueFor(c, f.FieldType, f.Name);
                    if (value != null) f.SetValue(c, value);
                }
        }

        static object ValueFor(Component c, Type ft, string field)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (!typeof(Object).IsAssignableFrom(ft)) return null;
            if (typeof(Component).IsAssignableFrom(ft) && IsProjectType(ft))
            {
                var own = c.gameObject.FindComponent(ft);
                if (own != null) return own;
                var found = sceneComponents.FindAll(ft.IsInstanceOfType);
                if (found.Count == 0)
                    foreach (var x in Engine.AllComponents(true))
                        if (ft.IsInstanceOfType(x) && x.transform.root.gameObject.keep) found.Add(x);
                if (found.Count == 1) return found[0];
                // None, or several in the scene: this field names a part of its own.
                if (!c.gameObject.isAsset && parts.TryGetValue(field, out var shared) && shared.GetComponent(ft) is Component p) return p;
                var part = new GameObject(field, typeof(RectTransform)) { lenient = true };
                if (c.gameObject.isAsset)
                {
                    part.isAsset = true;
                    Engine.RemoveRoot(part);
                    part.transform.SetParent(c.transform, false);
                }
                else parts[field] = part;
                var made = part.AddComponent(ft);
                WireObject(part);
                return made;
            }
            bool sceneObject = ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft);
            if (!sceneObject) return Blank(ft, field);
            GameObject go;
            if (!c.gameObject.isAsset && byName.TryGetValue(field, out go) && !go.lenient)
                return ft == typeof(GameObject) ? go : (object)(go.GetComponent(ft) ?? go.AddComponent(ft));
            if (typeof(Component).IsAssignableFrom(ft) && c.gameObject.FindComponent(ft) is Component same) return same;
            if (!c.gameObject.isAsset && CountInScene(c.GetType()) > 1)
            {
                // Each of several instances of a component has its own parts in a scene.
                go = null;
                foreach (Transform ch in c.transform) if (ch.name == field) go = ch.gameObject;
                if (go == null)
                {
                    go = new GameObject(field, typeof(RectTransform)) { lenient = true };
                    go.transform.SetParent(c.transform, false);
                }
            }
            else if (c.gameObject.isAsset || field.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (c.gameObject.isAsset)
                {
                    go = null;
                    foreach (Transform ch in c.transform)
                        if (ch.name == field) go = ch.gameObject;
                }
                else go = null;
                if (go == null)
                {
                    bool wasAsset = Engine.creatingAssets;
                    Engine.creatingAssets = true;
                    go = new GameObject(field) { lenient = true };
                    Engine.creatingAssets = wasAsset;
                    if (c.gameObject.isAsset) go.transform.SetParent(c.transform, false);
                }
            }
            else if (!byName.TryGetValue(field, out go))
            {
                go = new GameObject(field, typeof(RectTransform)) { lenient = true };
                byName[field] = go;
            }
            if (ft == typeof(GameObject)) return go;
            return go.GetComponent(ft) ?? go.AddComponent(ft);
        }
    }

    /// <summary>Instantiate: a clone of a whole hierarchy with its components; references inside it remapped.</summary>
    static class Cloner
    {
        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // The copy is shallow: arrays, lists and plain serializable objects in its fields
                // are the same instances as the original's, unlike Unity, whose Instantiate of an
                // asset such as a ScriptableObject gives the copy its own serialized data.
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(original, null);
                copy.name = original.name + "(Clone)";
                copy.destroyed = false;
                copy.destroyPending = false;
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            bool wasAsset = Engine.creatingAssets;
            Engine.creatingAssets = true;
            GameObject clone;
            try { clone = CloneTree(srcGo.transform, null, map); }
            finally { Engine.creatingAssets = wasAsset; }
            clone.name = srcGo.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component sc) CopyFields(sc, (Component)kv.Value, map);
            Engine.SetAsset(clone, wasAsset);
            Engine.AddRoot(clone);
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation.Value;
            }
            if (!clone.isAsset && clone.activeInHierarchy) Engine.AwakeTree(clone.transform);
            return original is GameObject ? (T)(Object)clone : (T)map[original];
        }

        static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            var sg = src.gameObject;
            var go = new GameObject(sg.name, src.GetType()) { layer = sg.layer, tag = sg.tag, lenient = sg.lenient };
            go.activeSelfValue = sg.activeSelfValue;
            map[sg] = go;
            map[src] = go.transform;
            foreach (var c in sg.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.Attach(go);
                go.components.Add(nc);
                map[c] = nc;
            }
            if (parent != null)
            {
                Engine.RemoveRoot(go);
                go.transform.parentValue = parent;
                parent.childrenList.Add(go.transform);
            }
            foreach (var ch in src.childrenList) CloneTree(ch, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool project = Placeholders.IsProjectType(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (project && !Placeholders.Serialized(f)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case UnityEngine.Events.UnityEventBase e:
                    var ne = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(e.GetType());
                    foreach (var (target, method) in e.persistent) Wiring.AddPersistentListener(ne, (Object)Remap(target, map), method);
                    return ne;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                // Dictionary fields are copied with their values remapped, unlike Unity, which
                // does not serialize dictionaries and so leaves such a field of the clone as the
                // clone's own construction set it.
                case IDictionary d:
                    var nd = (IDictionary)Activator.CreateInstance(d.GetType());
                    foreach (DictionaryEntry kv in d) nd[kv.Key] = Remap(kv.Value, map);
                    return nd;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                // Any other value, including an instance of a plain serializable class, is shared
                // by reference between original and clone, unlike Unity, which gives the clone its
                // own copy of such serialized objects.
                default: return v;
            }
        }
    }
}
