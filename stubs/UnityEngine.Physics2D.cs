// Stand-in for Unity's 2D physics (Collider2D, CircleCollider2D, BoxCollider2D): each frame,
// enabled colliders on active objects that begin to overlap (circle/box test on transform.position x,y, sizes in
// world units, scale ignored) send OnTriggerEnter2D(Collider2D other) to the MonoBehaviours of both objects. No forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal Vector2 Center { get { var p = transform.position; return new Vector2(p.x, p.y); } }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    internal static class Physics2D
    {
        static HashSet<(int, int)> s_touching = new HashSet<(int, int)>();

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 pa = a.Center, pb = b.Center;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                { var d = pa - pb; return d.x * d.x + d.y * d.y < (ca.radius + cb.radius) * (ca.radius + cb.radius); }
            // Boxes are tested as axis-aligned rectangles, ignoring the object's rotation, whereas
            // Unity's BoxCollider2D turns with its transform.
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return Math.Abs(pa.x - pb.x) * 2f < ba.size.x + bb.size.x && Math.Abs(pa.y - pb.y) * 2f < ba.size.y + bb.size.y;
            var circle = a as CircleCollider2D ?? b as CircleCollider2D;
            var box = a as BoxCollider2D ?? b as BoxCollider2D;
            if (circle == null || box == null) return false;
            Vector2 pc = circle.Center, pbx = box.Center;
            float hx = box.size.x / 2f, hy = box.size.y / 2f;
            float nx = Math.Clamp(pc.x, pbx.x - hx, pbx.x + hx), ny = Math.Clamp(pc.y, pbx.y - hy, pbx.y + hy);
            float dx = pc.x - nx, dy = pc.y - ny;
            return dx * dx + dy * dy < circle.radius * circle.radius;
        }

        static bool Listens(GameObject go)
        {
            foreach (var c in go.m_components)
                if (c is MonoBehaviour mb && !mb.m_destroyed && Loop.FindMethod(mb.GetType(), "OnTriggerEnter2D", 1) != null) return true;
            return false;
        }

        /// <summary>
        /// Step never reads isTrigger and needs no Rigidbody2D, so any two overlapping enabled
        /// colliders fire OnTriggerEnter2D; Unity needs at least one of the pair to be a trigger
        /// and at least one to have a Rigidbody2D.
        /// </summary>
        internal static void Step()
        {
            var cols = new List<Collider2D>();
            foreach (var c in World.s_active)
                if (c is Collider2D col && !col.m_destroyed && col.m_enabledState && col.enabled) cols.Add(col);
            var listens = new Dictionary<GameObject, bool>();
            bool L(GameObject g) { if (!listens.TryGetValue(g, out var v)) listens[g] = v = Listens(g); return v; }
            var now = new HashSet<(int, int)>();
            var enters = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    if (a.m_gameObject == b.m_gameObject) continue;
                    if (!L(a.m_gameObject) && !L(b.m_gameObject)) continue;
                    if (!Overlap(a, b)) continue;
                    var key = (a.m_instanceId, b.m_instanceId);
                    now.Add(key);
                    if (!s_touching.Contains(key)) enters.Add((a, b));
                }
            s_touching = now;
            foreach (var (a, b) in enters)
            {
                Send(a, b);
                Send(b, a);
            }
        }

        static void Send(Collider2D self, Collider2D other)
        {
            if (self.m_destroyed || other.m_destroyed || !self.m_gameObject.activeInHierarchy) return;
            foreach (var c in self.m_gameObject.m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed)   // disabled behaviours get it too, as in Unity
                {
                    var mi = Loop.FindMethod(mb.GetType(), "OnTriggerEnter2D", 1);
                    if (mi != null) Loop.Invoke(mb, mi, new object[] { other });
                }
        }

        internal static void Reset() => s_touching.Clear();
    }
}
