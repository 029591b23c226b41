// Stand-in for the Unity engine's ParticleSystem and the modules the game reads, written for this
// project's build; not the maker's code. No particles are simulated: the system keeps its play state
// and settings; Play starts it, and a system that does not loop stops playing after main.duration
// seconds of game time (Time.time, scaled by simulationSpeed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public class ParticleSystem : Component
    {
        internal sealed class Settings
        {
            public float duration = 5f;
            public bool loop = true;
            public float simulationSpeed = 1f;
            public bool useUnscaledTime;

            public Settings Copy() { return (Settings)MemberwiseClone(); }
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public float duration
            {
                get { return system.settings.duration; }
                set { system.settings.duration = Mathf.Max(0.05f, value); }
            }
        }

        internal Settings settings = new Settings();

        bool playing;
        bool paused;
        // Playback time gathered before the current run (up to the last pause).
        float elapsedBefore;
        // Clock reading when the current run started.
        float runStart;

        // A copy made by Instantiate has its own settings and starts stopped and empty.
        protected internal override void OnCloned()
        {
            settings = settings.Copy();
            playing = false;
            paused = false;
            elapsedBefore = 0f;
        }

        public MainModule main { get { return new MainModule(this); } }

        float Clock { get { return settings.useUnscaledTime ? Time.unscaledTime : Time.time; } }

        float Elapsed
        {
            get
            {
                float run = playing && !paused ? (Clock - runStart) * settings.simulationSpeed : 0f;
                return elapsedBefore + run;
            }
        }

        bool Finished { get { return !settings.loop && Elapsed >= settings.duration; } }

        public bool isPlaying { get { return playing && !paused && !Finished; } }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren) { yield return this; yield break; }
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) yield return ps;
        }

        void PlaySelf()
        {
            if (playing && paused)
            {
                paused = false;
                runStart = Clock;
                return;
            }
            if (isPlaying) return;
            playing = true;
            paused = false;
            elapsedBefore = 0f;
            runStart = Clock;
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) ps.PlaySelf();
        }

        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.playing = false;
                ps.paused = false;
                ps.elapsedBefore = 0f;
            }
        }
    }
}
