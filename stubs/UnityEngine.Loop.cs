// Stand-in for Unity's UnityEngine frame loop: Time, coroutines (Coroutine, YieldInstruction, WaitForSeconds,
// CustomYieldInstruction), Debug, the world of scene objects and the stand-in-only Engine class that the host
// and tests drive (one call = one frame of simulated time; nothing is read from the wall clock).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }   // simulated time, with the time away (Engine.Away)
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;           // what the coroutine waits for
        internal float m_resumeTime;
        internal int m_lastStepFrame = -1;
        internal bool m_done;
        internal Coroutine() { }
        internal void Stop()
        {
            if (m_done) return;
            m_done = true;
            m_owner?.m_coroutines.Remove(this);
        }
    }

    public static class Debug
    {
        static bool On => Environment.GetEnvironmentVariable("GAME_DEBUG_LOG") == "1";
        public static void Log(object message) { if (On) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (On) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { if (On) Console.Error.WriteLine("Error: " + message); }
    }

    /// <summary>Stand-in only: the engine's frame loop and world.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        public static event Action OnFrame;

        public static void Reset() => Loop.Reset();
        public static void RegisterScene(string name, int buildIndex, Action build) => SceneManagement.SceneManager.Register(name, buildIndex, build);
        public static void LoadFirstScene() => SceneManagement.SceneManager.LoadScene(0);
        public static void Frame() => Loop.Frame();
        public static void Frames(int n) { for (int i = 0; i < n; i++) Loop.Frame(); }
        public static void RunSeconds(float seconds)
        {
            float end = Time.realtimeSinceStartup + seconds - FrameTime * 0.01f;
            while (Time.realtimeSinceStartup < end) Loop.Frame();
        }
        /// <summary>Stand-in only: the app is in the background for that many seconds: focus is lost, real time
        /// (realtimeSinceStartup) passes with no frame run, as the player is paused, and focus comes back.</summary>
        public static void Away(float seconds)
        {
            Loop.SendFocus(false);
            Time.realtimeSinceStartup += seconds;
            Loop.SendFocus(true);
        }

        internal static void RaiseOnFrame()
        {
            var h = OnFrame;
            if (h == null) return;
            foreach (Action a in h.GetInvocationList())
            {
                try { a(); }
                catch (Exception e) { Loop.Report(a.Method.DeclaringType?.Name ?? "Engine", a.Method.Name, e); }
            }
        }
    }
}
