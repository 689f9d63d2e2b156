// Stand-in for Unity's UnityEngine.SceneManagement (SceneManager, Scene) and UnityEngine.AsyncOperation:
// a scene is a builder the host registered (Engine.RegisterScene); loading destroys the old scene's objects
// and runs the builder, Awake/OnEnable following in creation order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;
        internal float m_progress;
        public bool isDone => m_isDone;
        public float progress => m_progress;
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        sealed class Entry { public string name; public int index; public Action build; }
        static readonly List<Entry> s_scenes = new List<Entry>();
        sealed class Pending { public Entry entry; public AsyncOperation op; public int frames; public int armedFrame = -1; public bool activate; }
        static readonly List<Pending> s_pending = new List<Pending>();
        static Entry s_syncPending;

        internal static void Register(string name, int buildIndex, Action build)
        {
            s_scenes.RemoveAll(e => e.name == name || e.index == buildIndex);
            s_scenes.Add(new Entry { name = name, index = buildIndex, build = build });
        }
        static Entry Find(string name) => s_scenes.FirstOrDefault(e => e.name == name) ?? throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        static Entry Find(int index) => s_scenes.FirstOrDefault(e => e.index == index) ?? throw new ArgumentException("Scene with build index " + index + " couldn't be loaded");

        // Outside a frame (the host's first load) the scene is built at once; inside a frame, at its end, as Unity does.
        public static void LoadScene(int sceneBuildIndex) => LoadSync(Find(sceneBuildIndex));
        static void LoadSync(Entry e) { if (Loop.InFrame) s_syncPending = e; else Build(e); }

        public static AsyncOperation LoadSceneAsync(string sceneName) => Async(Find(sceneName));
        static AsyncOperation Async(Entry e)
        {
            var op = new AsyncOperation();
            s_pending.Add(new Pending { entry = e, op = op });
            return op;
        }

        static void Build(Entry e)
        {
            World.FlushDestroys();
            World.DestroyScene();
            World.s_deferDepth++;
            try { e.build?.Invoke(); }
            catch (Exception ex) { Loop.Report("SceneBuilder", e.name, ex); }
            finally { World.s_deferDepth--; }
            World.RunDeferred();
        }

        // each frame: async loads progress 0.3 a frame (from the frame after the call) up to 0.9; once
        // allowSceneActivation is seen, the scene is built at the end of the next frame, then isDone and progress 1.
        internal static void Tick()
        {
            foreach (var p in s_pending)
            {
                if (p.activate) continue;
                if (p.armedFrame >= 0) { if (Time.frameCount > p.armedFrame) p.activate = true; continue; }
                p.frames++;
                if (p.frames > 1) p.op.m_progress = Math.Min(0.9f, p.op.m_progress + 0.3f);
                if (p.op.m_progress >= 0.9f && p.op.allowSceneActivation) p.armedFrame = Time.frameCount;
            }
        }
        internal static void AfterFrame()
        {
            if (s_syncPending != null) { var e = s_syncPending; s_syncPending = null; Build(e); }
            var ready = s_pending.FirstOrDefault(p => p.activate);
            if (ready == null) return;
            s_pending.Remove(ready);
            Build(ready.entry);
            ready.op.m_progress = 1f;
            ready.op.m_isDone = true;
        }
        internal static void ResetState() { s_pending.Clear(); s_syncPending = null; }
    }
}
