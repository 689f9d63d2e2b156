// Stand-in for Unity's UnityEngine object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, Sprite, TextAsset): plain classes holding values; their lifecycle (Awake, OnEnable,
// Start, Update, OnDisable) is driven by UnityEngine.World.cs and the frame loop in UnityEngine.FrameLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId = 1;
        internal int m_instanceId;
        internal bool m_destroyed;
        string m_name;

        public Object() { m_instanceId = s_nextId++; }

        public string name
        {
            get
            {
                if (this is GameObject g) return g.m_goName;
                var c = this as Component; return c != null && c.m_gameObject != null ? c.m_gameObject.m_goName : m_name;
            }
            set
            {
                if (this is GameObject g) { g.m_goName = value; return; }
                var c = this as Component; if (c != null && c.m_gameObject != null) c.m_gameObject.m_goName = value; else m_name = value;
            }
        }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : (o == null && IsNull(this));
        public override int GetHashCode() => m_instanceId;
        public override string ToString() => (m_destroyed ? "null" : name) + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)World.Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.Instantiate(original, parent);

        /// <summary>Takes effect at the end of the frame (the next frame's end when called between frames).</summary>
        public static void Destroy(Object obj) => World.Destroy(obj);

        /// <summary>The first component of that type on an active object of the scene, in creation order.</summary>
        public static Object FindObjectOfType(Type type) => World.FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)World.FindObjectsOfType(typeof(T)).FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal string m_goName;
        internal string m_tag = "Untagged";
        internal bool m_activeSelf = true;
        internal bool m_inScene;          // false for prefab templates (scene-less)
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;

        public GameObject(string name)
        {
            m_goName = name;
            m_inScene = !World.CreatingTemplate;
            m_transform = World.NewTransformFor(this, false);
            if (m_inScene) World.Register(this);
        }
        // used by Instantiate
        internal GameObject(string name, bool rect)
        {
            m_goName = name;
            m_inScene = true;
            m_transform = World.NewTransformFor(this, rect);
            World.Register(this);
        }

        public Transform transform => m_transform;
        /// <summary>
        /// Any string is accepted as a tag here and null becomes "Untagged", whereas Unity throws
        /// when a tag not defined in the project is assigned.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }
        public bool CompareTag(string t) => m_tag == t;
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            World.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => World.AddComponent(this, type);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() => m_components.Where(c => !c.m_destroyed && c is T).Cast<T>().ToArray();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
            => World.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = m_transform; t != null; t = t.m_parent)
                if (t.m_gameObject.activeInHierarchy && t.m_gameObject.GetComponent(typeof(T)) is Component c) return (T)(object)c;
            return default;
        }

        /// <summary>The first active object of the scene with that name (creation order).</summary>
        public static GameObject Find(string name)
        {
            foreach (var go in World.SceneObjects())
                if (go.m_goName == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;
        public bool CompareTag(string t) => m_gameObject.CompareTag(t);

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_gameObject.GetComponentsInChildren<T>(includeInactive);

        // stand-in hooks (engine-internal)
        internal bool m_awoken;
        internal bool m_enabledState;     // OnEnable called and OnDisable not yet
        internal virtual bool IsEnabledFlag => true;
        internal virtual void OnActivated() { }    // the component became active+enabled (ParticleSystem plays etc.)
        internal virtual void OnDeactivated() { }
        internal virtual void OnCloned(Component source) { }   // after Instantiate copied the fields
        internal virtual void FrameTick() { }                    // once a frame while active+enabled (animation, particles)
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set { if (m_enabled == value) return; m_enabled = value; if (m_gameObject != null) World.Refresh(this); }
        }
        internal override bool IsEnabledFlag => m_enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;
        internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
        internal Action m_updateDelegate;
        internal bool m_updateLooked;

        /// <summary>Runs the routine at once up to its first yield, then on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Loop.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines() { foreach (var c in m_coroutines.ToArray()) c.Stop(); }
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = new Vector3(1f, 1f, 1f);

        public Transform parent { get => m_parent; set => SetParent(value, true); }
        /// <summary>A child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                cur = cur.m_children.FirstOrDefault(c => c.m_gameObject.m_goName == part);
                if (cur == null) return null;
            }
            return cur;
        }

        public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
        public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => m_localRotation = Quaternion.Euler(value); }

        public Quaternion rotation
        {
            get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            set => m_localRotation = m_parent == null ? value : m_parent.rotation.Inverse() * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition);
            set => m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }

        /// <summary>
        /// This stub keeps the accumulated scale internal; Unity exposes it publicly as lossyScale.
        /// </summary>
        internal Vector3 LossyScale
        {
            get { var s = m_localScale; for (var p = m_parent; p != null; p = p.m_parent) s = Vector3.Scale(s, p.m_localScale); return s; }
        }
        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(p, LossyScale);
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = LossyScale;
            var v = rotation.Inverse() * (p - position);
            return new Vector3(s.x != 0 ? v.x / s.x : 0, s.y != 0 ? v.y / s.y : 0, s.z != 0 ? v.z / s.z : 0);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent) return;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = LossyScale;
            m_parent?.m_children.Remove(this);
            m_parent = p;
            p?.m_children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p == null ? new Vector3(1f, 1f, 1f) : p.LossyScale;
                m_localScale = new Vector3(ps.x != 0 ? ws.x / ps.x : ws.x, ps.y != 0 ? ws.y / ps.y : ws.y, ps.z != 0 ? ws.z / ps.z : ws.z);
            }
            if (m_gameObject != null) World.RefreshTree(m_gameObject);
        }
    }

    /// <summary>The transform of UI objects (layout values are not used by the game).</summary>
    public sealed class RectTransform : Transform { }

    public class Sprite : Object
    {
        internal Sprite(string name) { this.name = name; }   // a blank placeholder (Resources.Load)
    }

    public class TextAsset : Object
    {
        readonly string m_text;
        public TextAsset(string text) { m_text = text ?? ""; }
        internal TextAsset(string text, string name) : this(text) { this.name = name; }
        public string text => m_text;
    }
}
