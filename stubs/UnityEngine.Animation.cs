// Stand-in for Unity's animation and effect components: Animator (Play(state)), legacy Animation
// (Play(clip, PlayMode), wrapMode, isPlaying), ParticleSystem (Play/Stop/isPlaying for a stand-in duration),
// SpriteRenderer, AudioSource and AudioClip. Nothing is drawn or heard; clip lengths and animation events come
// from the prefab description (Resources/Prefabs/prefabs.txt) and fire by name on the object's behaviours.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Stand-in only: an animation state/clip as the prefab description gives it.</summary>
    public sealed class StandInClip
    {
        public string name;
        public float length = 1f;
        public bool loop;
        public readonly List<(float time, string method)> events = new List<(float, string)>();
        public StandInClip(string name, float length, bool loop) { this.name = name; this.length = length; this.loop = loop; }
    }

    // Plays one clip at a time and fires its events when the clip time passes them.
    internal sealed class ClipPlayer
    {
        internal StandInClip m_clip;
        internal float m_time;
        internal int m_nextEvent;
        internal bool m_playing;

        internal void Play(StandInClip clip) { m_clip = clip; m_time = 0f; m_nextEvent = 0; m_playing = clip != null; }

        // fires the events the clip time passes; a non-looping clip stays at its end (Animator) or stops (Animation)
        internal void Advance(float dt, bool loop, GameObject go, bool stopAtEnd)
        {
            if (!m_playing || m_clip == null) return;
            var clip = m_clip;
            m_time += dt;
            for (int guard = 0; guard < 100; guard++)
            {
                var evs = clip.events.OrderBy(e => e.time).ToList();
                while (m_nextEvent < evs.Count && evs[m_nextEvent].time <= m_time + 1e-5f)
                {
                    var ev = evs[m_nextEvent++];
                    World.SendMessage(go, ev.method);
                    if (m_clip != clip || !m_playing || go.m_destroyed) return;   // an event started another clip
                }
                if (m_time + 1e-5f < clip.length) return;
                if (loop && clip.length > 0f) { m_time -= clip.length; m_nextEvent = 0; continue; }
                m_time = clip.length;
                if (stopAtEnd) m_playing = false;
                return;
            }
        }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>Stand-in only: the states (from the prefab description); the first is the default state.</summary>
        public List<StandInClip> states = new List<StandInClip>();
        internal ClipPlayer m_player = new ClipPlayer();

        /// <summary>Like Unity: playing the state the Animator is already in does not restart it.</summary>
        public void Play(string stateName)
        {
            var s = states.FirstOrDefault(x => x.name == stateName);
            if (s == null) { Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName); return; }
            if (m_player.m_clip == s) return;
            m_player.Play(s);
        }

        internal override void OnActivated() { if (m_player.m_clip == null && states.Count > 0) m_player.Play(states[0]); }
        internal override void OnDeactivated() { m_player = new ClipPlayer(); }
        internal override void FrameTick() => m_player.Advance(Time.deltaTime, m_player.m_clip != null && m_player.m_clip.loop, m_gameObject, false);
        internal override void OnCloned(Component source) { m_player = new ClipPlayer(); }
    }

    public enum PlayMode { StopAll = 4 }
    public enum WrapMode { Default = 0, Loop = 2 }

    public sealed class Animation : Behaviour
    {
        /// <summary>Stand-in only: the legacy clips (from the prefab description); the first plays automatically.</summary>
        public List<StandInClip> clips = new List<StandInClip>();
        public WrapMode wrapMode = WrapMode.Default;
        internal ClipPlayer m_player = new ClipPlayer();

        public bool Play(string animation, PlayMode mode)
        {
            var c = clips.FirstOrDefault(x => x.name == animation);
            if (c == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            if (m_player.m_playing && m_player.m_clip == c) return true;   // a playing clip does not rewind (Unity's legacy rule)
            m_player.Play(c);
            return true;
        }
        bool Loops => wrapMode == WrapMode.Loop || (m_player.m_clip != null && m_player.m_clip.loop);
        internal override void OnActivated() { if (!m_player.m_playing && clips.Count > 0) m_player.Play(clips[0]); }   // plays automatically
        internal override void OnDeactivated() { m_player = new ClipPlayer(); }
        internal override void FrameTick() => m_player.Advance(Time.deltaTime, Loops, m_gameObject, true);
        internal override void OnCloned(Component source) { m_player = new ClipPlayer(); }
    }

    public sealed class ParticleSystem : Component
    {
        /// <summary>Stand-in only: how long one play lasts (seconds).</summary>
        public float duration = 1f;
        internal bool m_playing;
        internal float m_left;

        public bool isPlaying => m_playing;
        public void Play() { m_playing = true; m_left = duration; }
        public void Stop() { m_playing = false; }

        internal override void OnActivated() => Play();
        internal override void OnDeactivated() { m_playing = false; }
        internal override void FrameTick()
        {
            if (!m_playing) return;
            m_left -= Time.deltaTime;
            if (m_left <= 0f) m_playing = false;
        }
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        bool m_playing;
        public bool isPlaying => m_playing;
        public void Play() { m_playing = clip != null; }
        public void Stop() { m_playing = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }
}
