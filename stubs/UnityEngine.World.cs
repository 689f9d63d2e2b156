// Stand-in for Unity's UnityEngine internals: the list of scene objects, component lifecycle by reflection
// (Awake, OnEnable, OnDisable, Start, Update, OnDestroy, like Unity's message calls), Instantiate/Destroy, and the frame
// order the stand-in Engine runs. Engine-internal; the game never sees these types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Component> s_active = new List<Component>();   // other components (animators, colliders...)
        internal static bool CreatingTemplate;
        internal static int s_deferDepth;
        static readonly List<Object> s_pendingDestroy = new List<Object>();

        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static IEnumerable<GameObject> SceneObjects() => s_objects;

        internal static Transform NewTransformFor(GameObject go, bool rect)
        {
            Transform t = rect ? new RectTransform() : new Transform();
            t.m_gameObject = go;
            go.m_components.Add(t);
            return t;
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject>();
            void Walk(Transform t) { list.Add(t.m_gameObject); foreach (var c in t.m_children.ToArray()) Walk(c); }
            Walk(root.m_transform);
            return list;
        }

        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            foreach (var go in s_objects.ToArray())
            {
                if (go.m_destroyed || !go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) { yield return go; continue; }
                foreach (var c in go.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- components ----
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("AddComponent: not a component type: " + type);
            if (typeof(Transform).IsAssignableFrom(type)) return go.m_transform;
            if (type.Namespace == "UnityEngine.UI" && !(go.m_transform is RectTransform)) UseRectTransform(go);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = go;
            go.m_components.Add(c);
            Attach(c);
            if (go.m_inScene) Refresh(c);
            return c;
        }

        // UI components live on a RectTransform, which replaces the plain Transform (as in Unity).
        static void UseRectTransform(GameObject go)
        {
            var old = go.m_transform;
            var rt = new RectTransform { m_gameObject = go, m_parent = old.m_parent, m_localPosition = old.m_localPosition, m_localRotation = old.m_localRotation, m_localScale = old.m_localScale };
            rt.m_children.AddRange(old.m_children);
            foreach (var ch in rt.m_children) ch.m_parent = rt;
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
            go.m_components[go.m_components.IndexOf(old)] = rt;
            go.m_transform = rt;
        }

        internal static void Attach(Component c)
        {
            if (!c.m_gameObject.m_inScene) return;
            if (c is MonoBehaviour mb) s_behaviours.Add(mb);
            else if (!(c is Transform)) s_active.Add(c);
        }

        internal static void Refresh(Component c)
        {
            var go = c.m_gameObject;
            if (c.m_destroyed || go == null || !go.m_inScene || s_deferDepth > 0) return;
            bool active = go.activeInHierarchy;
            if (active && !c.m_awoken)
            {
                c.m_awoken = true;
                if (c is MonoBehaviour mb) Loop.Call(mb, "Awake");
                if (c.m_destroyed) return;
                active = go.activeInHierarchy;
            }
            bool should = active && c.IsEnabledFlag;
            if (should == c.m_enabledState) return;
            c.m_enabledState = should;
            if (should)
            {
                c.OnActivated();
                if (c is MonoBehaviour mb) Loop.Call(mb, "OnEnable");
            }
            else
            {
                if (c is MonoBehaviour mb)
                {
                    if (!go.activeInHierarchy) mb.StopAllCoroutines();
                    Loop.Call(mb, "OnDisable");
                }
                c.OnDeactivated();
            }
        }

        internal static void RefreshTree(GameObject root)
        {
            if (!root.m_inScene || s_deferDepth > 0) return;
            foreach (var go in Tree(root))
                foreach (var c in go.m_components.ToArray()) Refresh(c);
        }

        // Awake/OnEnable of everything created while deferring, in creation order (a scene just loaded).
        internal static void RunDeferred()
        {
            var all = s_objects.ToArray().SelectMany(g => g.m_components).OrderBy(c => c.m_instanceId).ToList();
            foreach (var c in all) Refresh(c);
        }

        // ---- destroy ----
        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
            if (!s_pendingDestroy.Contains(obj)) s_pendingDestroy.Add(obj);
        }

        internal static void FlushDestroys()
        {
            while (s_pendingDestroy.Count > 0)
            {
                var list = s_pendingDestroy.ToArray();
                s_pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                var tree = Tree(go);
                foreach (var g in tree)
                    foreach (var c in g.m_components.ToArray()) DisableForDestroy(c);
                go.m_transform.m_parent?.m_children.Remove(go.m_transform);
                go.m_transform.m_parent = null;
                foreach (var g in tree)
                {
                    foreach (var c in g.m_components) Forget(c);
                    g.m_destroyed = true;
                    s_objects.Remove(g);
                }
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) { DestroyNow(comp.m_gameObject); return; }
                DisableForDestroy(comp);
                Forget(comp);
                comp.m_gameObject?.m_components.Remove(comp);
            }
            else obj.m_destroyed = true;
        }

        static void DisableForDestroy(Component c)
        {
            if (c.m_enabledState)
            {
                c.m_enabledState = false;
                if (c is MonoBehaviour mb) Loop.Call(mb, "OnDisable");
                c.OnDeactivated();
            }
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            if (c.m_awoken && c is MonoBehaviour d) Loop.Call(d, "OnDestroy");
        }

        static void Forget(Component c)
        {
            c.m_destroyed = true;
            if (c is MonoBehaviour mb) s_behaviours.Remove(mb);
            else s_active.Remove(c);
        }

        internal static void DestroyScene()
        {
            foreach (var go in s_objects.ToArray())
                if (!go.m_destroyed && go.m_transform.m_parent == null) DestroyNow(go);
        }

        // Engine.Reset: every object is gone (compares == null), without calling the game's code.
        internal static void Clear()
        {
            foreach (var go in s_objects)
            {
                go.m_destroyed = true;
                foreach (var c in go.m_components) { c.m_destroyed = true; c.m_enabledState = false; }
            }
            s_objects.Clear(); s_behaviours.Clear(); s_active.Clear(); s_pendingDestroy.Clear();
            s_deferDepth = 0; CreatingTemplate = false;
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Transform parent)
        {
            if (ReferenceEquals(original, null) || original.m_destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.m_gameObject;
            if (srcRoot == null) throw new NotSupportedException("Instantiate of " + original.GetType().Name);
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            GameObject CloneGo(GameObject src, Transform dstParent)
            {
                var dst = new GameObject(src.m_goName, src.m_transform is RectTransform);
                map[src] = dst;
                map[src.m_transform] = dst.m_transform;
                dst.m_tag = src.m_tag; dst.m_activeSelf = src.m_activeSelf;
                var st = src.m_transform; var dt = dst.m_transform;
                dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
                pairs.Add((st, dt));
                if (dstParent != null) { dt.m_parent = dstParent; dstParent.m_children.Add(dt); }
                foreach (var sc in src.m_components)
                {
                    if (sc is Transform || sc.m_destroyed) continue;
                    var dc = (Component)Activator.CreateInstance(sc.GetType(), true);
                    dc.m_gameObject = dst;
                    dst.m_components.Add(dc);
                    map[sc] = dc;
                    pairs.Add((sc, dc));
                }
                foreach (var ch in st.m_children) CloneGo(ch.m_gameObject, dt);
                return dst;
            }
            s_deferDepth++;
            GameObject root;
            try
            {
                root = CloneGo(srcRoot, null);
                root.m_goName = srcRoot.m_goName + "(Clone)";
                foreach (var (s, d) in pairs)
                {
                    CopyFields(s, d, map);
                    d.OnCloned(s);
                }
                if (parent != null) { root.m_transform.m_parent = parent; parent.m_children.Add(root.m_transform); }
                foreach (var (s, d) in pairs) if (!(d is Transform)) Attach(d);
            }
            finally { s_deferDepth--; }
            RefreshTree(root);
            return original is GameObject ? root : map[original];
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] CopyableFields(Type type)
        {
            if (s_fields.TryGetValue(type, out var f)) return f;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
                foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!fi.IsInitOnly || t.Assembly != typeof(World).Assembly) list.Add(fi);
            }
            return s_fields[type] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var fi in CopyableFields(src.GetType()))
            {
                var v = fi.GetValue(src);
                if (TryCopy(v, fi.FieldType, map, 0, out var nv)) fi.SetValue(dst, nv);
            }
        }

        // Unity-like copy of a serialized value: Object references remapped into the copy, arrays/lists copied,
        // [Serializable] plain classes copied; anything else (delegates, dictionaries...) keeps the new object's own value.
        static bool TryCopy(object v, Type declared, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null) return true;
            if (v is Object o) { result = map.TryGetValue(o, out var m) ? m : o; return true; }
            var t = v.GetType();
            if (t.IsValueType || v is string || v is Type) return true;
            if (depth > 8) return true;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) { TryCopy(arr.GetValue(i), t.GetElementType(), map, depth + 1, out var e); na.SetValue(e, i); }
                result = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { TryCopy(e, t.GetGenericArguments()[0], map, depth + 1, out var ne); nl.Add(ne); }
                result = nl; return true;
            }
            if (Attribute.IsDefined(t, typeof(SerializableAttribute)) && !(v is Delegate) && !(v is IDictionary) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var n = Activator.CreateInstance(t);
                foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (TryCopy(fi.GetValue(v), fi.FieldType, map, depth + 1, out var fv)) fi.SetValue(n, fv);
                result = n; return true;
            }
            return depth > 0;   // inside containers keep the reference; a top-level field keeps the copy's own value
        }

        // ---- messages ----
        internal static void SendMessage(GameObject go, string method)
        {
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    var mi = Loop.FindMethod(mb.GetType(), method, 0);
                    if (mi != null) Loop.Invoke(mb, mi, null);
                }
        }
    }
}
