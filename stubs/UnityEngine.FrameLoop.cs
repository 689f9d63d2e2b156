// Stand-in for Unity's UnityEngine player loop: what one simulated frame does, coroutine scheduling,
// Invoke timers and reflective message calls (Start, Update, OnApplicationFocus...). Engine-internal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Loop
    {
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static bool InFrame;
        static bool s_debug => Environment.GetEnvironmentVariable("GAME_DEBUG_LOG") == "1";

        // ---- reflection ----
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_methods.TryGetValue(key, out var mi)) return mi;
            mi = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition) { mi = m; break; }
                if (mi != null) break;
            }
            return s_methods[key] = mi;
        }

        internal static void Report(string type, string method, Exception e)
        {
            Console.Error.WriteLine("Exception in " + type + "." + method + ": " + e.Message);
            if (s_debug) Console.Error.WriteLine(e.GetType().FullName);
            if (s_debug) Console.Error.WriteLine(e.StackTrace);
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo mi, object[] args)
        {
            try { return mi.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(mb.GetType().Name, mi.Name, e.InnerException ?? e); }
            catch (Exception e) { Report(mb.GetType().Name, mi.Name, e); }
            return null;
        }

        /// <summary>Calls a lifecycle message if the behaviour declares it; an IEnumerator result runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            var mi = FindMethod(mb.GetType(), name, 0);
            if (mi == null) return;
            var r = Invoke(mb, mi, null);
            if (r is IEnumerator e && !mb.m_destroyed) StartCoroutine(mb, e);
        }

        // ---- the frame ----
        internal static void Frame()
        {
            InFrame = true;
            try
            {
                Time.frameCount++;
                // Both clocks move by the fixed Engine.FrameTime each frame, unlike Unity, where
                // deltaTime is the measured frame duration and realtimeSinceStartup follows the
                // wall clock.
                Time.deltaTime = Engine.FrameTime;
                Time.time += Time.deltaTime;
                Time.realtimeSinceStartup += Engine.FrameTime;
                Input.BeginFrame();

                // Start before the first Update (loop: a Start may create new behaviours)
                for (int guard = 0; guard < 8; guard++)
                {
                    bool any = false;
                    foreach (var mb in World.s_behaviours.ToArray())
                        if (!mb.m_destroyed && mb.m_enabledState && !mb.m_started)
                        {
                            mb.m_started = true; any = true;
                            Call(mb, "Start");
                        }
                    if (!any) break;
                }
                foreach (var mb in World.s_behaviours.ToArray())
                {
                    if (mb.m_destroyed || !mb.m_enabledState || !mb.m_started) continue;
                    if (!mb.m_updateLooked)
                    {
                        mb.m_updateLooked = true;
                        var mi = FindMethod(mb.GetType(), "Update", 0);
                        if (mi != null) mb.m_updateDelegate = mi.ReturnType == typeof(void) ? (Action)mi.CreateDelegate(typeof(Action), mb) : () => Call(mb, "Update");
                    }
                    if (mb.m_updateDelegate == null) continue;
                    try { mb.m_updateDelegate(); }
                    catch (Exception e) { Report(mb.GetType().Name, "Update", e); }
                }

                RunCoroutines();
                SceneManagement.SceneManager.Tick();
                foreach (var c in World.s_active.ToArray())
                    if (!c.m_destroyed && c.m_enabledState) c.FrameTick();
                Physics2D.Step();
                Engine.RaiseOnFrame();
                World.FlushDestroys();
                SceneManagement.SceneManager.AfterFrame();
                World.FlushDestroys();
            }
            finally { InFrame = false; }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (mb.m_destroyed || !mb.m_gameObject.m_inScene || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_owner = mb, m_root = routine };
            co.m_stack.Push(routine);
            mb.m_coroutines.Add(co);
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        static string RoutineName(IEnumerator e)
        {
            var n = e.GetType().Name;     // "<Name>d__7"
            int a = n.IndexOf('<'), b = n.IndexOf('>');
            return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
        }

        static void Step(Coroutine co)
        {
            co.m_lastStepFrame = Time.frameCount;
            co.m_wait = null;
            while (!co.m_done)
            {
                var top = co.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(co.m_owner.GetType().Name, RoutineName(top), e); co.Stop(); return; }
                if (co.m_done) return;     // stopped from inside
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { co.Stop(); return; }
                    continue;             // the parent goes on at once
                }
                var cur = top.Current;
                if (cur is IEnumerator nested && !(cur is CustomYieldInstruction)) { co.m_stack.Push(nested); continue; }
                co.m_wait = cur;
                if (cur is WaitForSeconds w) co.m_resumeTime = Time.time + w.m_seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.m_wait)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time + 1e-5f >= co.m_resumeTime;
                case Coroutine c: return c.m_done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction cy:
                    try { return !cy.keepWaiting; }
                    catch (Exception e) { Report(co.m_owner.GetType().Name, "keepWaiting", e); return true; }
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed || !co.m_owner.m_gameObject.activeInHierarchy) { co.Stop(); continue; }
                if (co.m_lastStepFrame == Time.frameCount) continue;
                if (Ready(co)) Step(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        // ---- misc ----
        internal static void SendFocus(bool focus)
        {
            foreach (var mb in World.s_behaviours.ToArray())
            {
                if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) continue;
                var mi = FindMethod(mb.GetType(), "OnApplicationFocus", 1);
                if (mi != null) Invoke(mb, mi, new object[] { focus });
            }
        }

        internal static void Reset()
        {
            World.Clear();
            Physics2D.Reset();
            s_coroutines.Clear();
            Time.time = 0f; Time.deltaTime = 0f; Time.realtimeSinceStartup = 0f; Time.frameCount = 0;
            Input.ResetAll();
            Random.InitState(Random.DefaultSeed);
            Resources.ClearCache();
            SceneManagement.SceneManager.ResetState();
            PlayerPrefs.Reload();
            DG.Tweening.DOTween.KillAll();   // the DOTween stand-in (stubs/DOTween.cs)
        }
    }
}
