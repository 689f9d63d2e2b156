// Stand-in for the DOTween tweening library (namespace DG.Tweening): sequences and the few shortcut tweens the
// game uses (Transform.DOScale/DOMoveY/DORotate, Image/Text.DOFade). Tweens auto-play, advance once per
// engine frame by Time.deltaTime (subscribed to UnityEngine.Engine.OnFrame), interpolate linearly and call
// OnStart on their first step and onComplete at the end (SetLoops(-1) repeats forever and never completes).
// A tween whose target has been destroyed is killed silently. Each tween takes its start value when it first
// runs (a sequence's parts when they are reached) and a new loop rewinds to those start values. Tweens placed
// in a sequence play once, as its parts.

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Base of tweens and sequences.</summary>
    public abstract class Tween
    {
        /// <summary>Called when the last loop ends (never with infinite loops).</summary>
        public TweenCallback onComplete;

        internal TweenCallback onStart;
        internal int loops = 1;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool inSequence;

        private bool m_started;
        private float m_position;
        private int m_completedLoops;

        internal abstract float Duration { get; }
        internal abstract bool TargetDestroyed();

        /// <summary>Takes the start values (once) and calls OnStart (once).</summary>
        internal virtual void Begin()
        {
            if (m_started) return;
            m_started = true;
            if (onStart != null) onStart();
        }

        internal bool Started { get { return m_started; } }

        /// <summary>Shows the state at `position` seconds into the current loop.</summary>
        internal abstract void Goto(float position);

        /// <summary>Puts the values back at their start for a new loop.</summary>
        internal abstract void Rewind();

        /// <summary>Advances a free-standing tween by dt seconds.</summary>
        internal void Advance(float dt)
        {
            if (!active || !isPlaying) return;
            if (TargetDestroyed())
            {
                active = false;
                return;
            }
            Begin();
            m_position += dt;
            while (active)
            {
                float duration = Duration;
                if (m_position < duration)
                {
                    Goto(m_position);
                    return;
                }
                Goto(duration);
                m_completedLoops++;
                if (!active) return;
                if (loops >= 0 && m_completedLoops >= (loops == 0 ? 1 : loops))
                {
                    active = false;
                    if (onComplete != null) onComplete();
                    return;
                }
                Rewind();
                if (duration <= 0f)
                {
                    // An empty loop ends once per frame.
                    m_position = 0f;
                    return;
                }
                m_position -= duration;
            }
        }

        /// <summary>Stops the tween for good; with complete = true it first jumps to its end and calls
        /// onComplete (not for infinite loops).</summary>
        public void Kill(bool complete = false)
        {
            if (!active) return;
            active = false;
            if (complete && loops >= 0 && !TargetDestroyed())
            {
                Begin();
                Goto(Duration);
                if (onComplete != null) onComplete();
            }
        }
    }

    /// <summary>A tween of one value towards an end value.</summary>
    public abstract class Tweener : Tween
    {
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Object m_target;
        private readonly System.Func<T> m_getter;
        private readonly System.Action<T> m_setter;
        private readonly System.Func<T, T, T> m_end;     // (from, requested end) -> end to reach
        private readonly System.Func<T, T, float, T> m_lerp;
        private readonly T m_requestedEnd;
        private readonly float m_duration;
        private bool m_hasStart;
        private T m_from;
        private T m_to;

        internal ValueTweener(Object target, System.Func<T> getter, System.Action<T> setter, T end, float duration,
            System.Func<T, T, float, T> lerp, System.Func<T, T, T> endFromStart = null)
        {
            m_target = target;
            m_getter = getter;
            m_setter = setter;
            m_requestedEnd = end;
            m_duration = duration < 0f ? 0f : duration;
            m_lerp = lerp;
            m_end = endFromStart;
        }

        internal override float Duration { get { return m_duration; } }

        internal override bool TargetDestroyed()
        {
            return m_target == null;
        }

        internal override void Begin()
        {
            if (!m_hasStart)
            {
                m_hasStart = true;
                m_from = m_getter();
                m_to = m_end != null ? m_end(m_from, m_requestedEnd) : m_requestedEnd;
            }
            base.Begin();
        }

        internal override void Goto(float position)
        {
            float t = m_duration > 0f ? position / m_duration : 1f;
            if (t < 0f) t = 0f;
            if (t > 1f) t = 1f;
            m_setter(m_lerp(m_from, m_to, t));
        }

        internal override void Rewind()
        {
            if (m_hasStart) m_setter(m_from);
        }
    }

    /// <summary>A timeline of tweens: Append puts a tween after the others, Join alongside the last one,
    /// AppendInterval adds a pause, AppendCallback a call at that point.</summary>
    public sealed class Sequence : Tween
    {
        private sealed class Part
        {
            public Tween tween;
            public float start;
            public bool done;
        }

        private readonly List<Part> m_parts = new List<Part>();
        private float m_duration;
        private float m_lastStart;

        internal override float Duration { get { return m_duration; } }

        public Sequence Append(Tween t)
        {
            Add(t, m_duration);
            return this;
        }

        public Sequence Join(Tween t)
        {
            Add(t, m_lastStart);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            if (interval > 0f) m_duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            // An empty sequence ends as soon as it is reached and calls its onComplete.
            return Append(new Sequence { onComplete = callback });
        }

        private void Add(Tween t, float start)
        {
            if (t == null || t.inSequence || t == this) return;
            t.inSequence = true;
            TweenManager.Remove(t);
            m_parts.Add(new Part { tween = t, start = start });
            m_lastStart = start;
            float end = start + t.Duration;
            if (end > m_duration) m_duration = end;
        }

        internal override bool TargetDestroyed()
        {
            foreach (Part p in m_parts)
            {
                if (p.tween.TargetDestroyed()) return true;
            }
            return false;
        }

        internal override void Goto(float position)
        {
            foreach (Part p in m_parts)
            {
                if (p.done || !p.tween.active || position < p.start) continue;
                p.tween.Begin();
                float local = position - p.start;
                float duration = p.tween.Duration;
                if (local >= duration)
                {
                    p.tween.Goto(duration);
                    p.done = true;
                    if (p.tween.onComplete != null) p.tween.onComplete();
                }
                else
                {
                    p.tween.Goto(local);
                }
            }
        }

        internal override void Rewind()
        {
            for (int i = m_parts.Count - 1; i >= 0; i--)
            {
                Part p = m_parts[i];
                if (p.tween.Started) p.tween.Rewind();
                p.done = false;
            }
        }
    }

    /// <summary>Entry point: makes sequences and kills every tween.</summary>
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        /// <summary>Kills every live tween without calling callbacks; returns how many were killed.</summary>
        public static int KillAll()
        {
            return TweenManager.KillAll();
        }
    }

    /// <summary>Keeps the free-standing tweens and advances them once per engine frame.</summary>
    internal static class TweenManager
    {
        private static readonly List<Tween> s_live = new List<Tween>();

        internal static void Add(Tween t)
        {
            // Re-subscribing keeps exactly one subscription, even if the engine dropped its listeners.
            Engine.OnFrame -= Tick;
            Engine.OnFrame += Tick;
            s_live.Add(t);
        }

        internal static void Remove(Tween t)
        {
            s_live.Remove(t);
        }

        internal static int KillAll()
        {
            int n = 0;
            foreach (Tween t in s_live)
            {
                if (t.active) n++;
                t.active = false;
            }
            s_live.Clear();
            return n;
        }

        private static void Tick()
        {
            float dt = Time.deltaTime;
            Tween[] now = s_live.ToArray();
            foreach (Tween t in now)
            {
                if (!t.active || t.inSequence) continue;
                try
                {
                    t.Advance(dt);
                }
                catch (System.Exception e)
                {
                    // As the engine reports a failing Update: one line on stderr, the other tweens go on.
                    System.Console.Error.WriteLine("Exception in DOTween callback: " + e.GetType().Name + ": " + e.Message);
                    if (System.Environment.GetEnvironmentVariable("GAME_DEBUG_LOG") == "1")
                        System.Console.Error.WriteLine(e.StackTrace);
                }
            }
            s_live.RemoveAll(t => !t.active || t.inSequence);
        }

        internal static T Register<T>(T t) where T : Tween
        {
            Add(t);
            return t;
        }
    }

    /// <summary>The fluent settings; each returns the tween it was called on.</summary>
    public static class TweenFluent
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && !t.Started) t.loops = loops;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStart = action;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null) t.isPlaying = true;
            return t;
        }
    }

    /// <summary>The shortcut tweens the game calls.</summary>
    public static class TweenShortcuts
    {
        private static float LerpFloat(float a, float b, float t) { return a + (b - a) * t; }

        private static Vector3 LerpVector(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        /// <summary>Scales the transform (localScale) to endValue.</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return TweenManager.Register(new ValueTweener<Vector3>(target,
                () => target.localScale, v => target.localScale = v, endValue, duration, LerpVector));
        }

        /// <summary>Moves the transform's world y to endValue.</summary>
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return TweenManager.Register(new ValueTweener<float>(target,
                () => target.position.y,
                y => { Vector3 p = target.position; p.y = y; target.position = p; },
                endValue, duration, LerpFloat));
        }

        /// <summary>Turns the transform to the given Euler angles, each axis the short way round.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return TweenManager.Register(new ValueTweener<Vector3>(target,
                () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration,
                LerpVector,
                (from, end) => new Vector3(from.x + ShortAngle(end.x - from.x), from.y + ShortAngle(end.y - from.y),
                    from.z + ShortAngle(end.z - from.z))));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Fade(target, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Fade(target, endValue, duration);
        }

        private static Tweener Fade(Graphic target, float endValue, float duration)
        {
            return TweenManager.Register(new ValueTweener<float>(target,
                () => target.color.a,
                a => { Color c = target.color; c.a = a; target.color = c; },
                endValue, duration, LerpFloat));
        }

        /// <summary>An angle difference brought into [-180, 180).</summary>
        private static float ShortAngle(float d)
        {
            d = (d + 180f) % 360f;
            if (d < 0f) d += 360f;
            return d - 180f;
        }
    }
}
