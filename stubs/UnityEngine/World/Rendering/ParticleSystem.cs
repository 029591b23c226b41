// Stand-in for the Unity engine's ParticleSystem and the modules the game reads, written for this
// project's build; not the maker's code. No particles are simulated: the system keeps its play state
// and settings; Play starts it, and a system that does not loop stops playing after main.duration
// seconds of game time (Time.time, scaled by simulationSpeed). Emit/Clear keep a particle count.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }

    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }

    public struct MinMaxCurve
    {
        public ParticleSystemCurveMode mode;
        public float constantMin;
        public float constantMax;
        public float curveMultiplier;

        public MinMaxCurve(float constant)
        {
            mode = ParticleSystemCurveMode.Constant;
            constantMin = constant;
            constantMax = constant;
            curveMultiplier = 1f;
        }

        public MinMaxCurve(float min, float max)
        {
            mode = ParticleSystemCurveMode.TwoConstants;
            constantMin = min;
            constantMax = max;
            curveMultiplier = 1f;
        }

        public float constant
        {
            get { return constantMax; }
            set { constantMax = value; constantMin = value; }
        }

        // The value at a 0..1 blend between min and max (constant mode ignores the blend).
        public float Evaluate(float time, float lerpFactor = 1f)
        {
            return mode == ParticleSystemCurveMode.TwoConstants ? Mathf.Lerp(constantMin, constantMax, lerpFactor) : constantMax;
        }

        public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
    }

    public struct MinMaxGradient
    {
        public ParticleSystemGradientMode mode;
        public Color colorMin;
        public Color colorMax;

        public MinMaxGradient(Color color)
        {
            mode = ParticleSystemGradientMode.Color;
            colorMin = color;
            colorMax = color;
        }

        public MinMaxGradient(Color min, Color max)
        {
            mode = ParticleSystemGradientMode.TwoColors;
            colorMin = min;
            colorMax = max;
        }

        public Color color
        {
            get { return colorMax; }
            set { colorMax = value; colorMin = value; }
        }

        public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
    }

    public class ParticleSystem : Component
    {
        internal sealed class Settings
        {
            public float duration = 5f;
            public bool loop = true;
            public bool playOnAwake = true;
            public float simulationSpeed = 1f;
            public bool useUnscaledTime;
            public MinMaxCurve startDelay = 0f;
            public MinMaxCurve startLifetime = 5f;
            public MinMaxCurve startSpeed = 5f;
            public MinMaxCurve startSize = 1f;
            public MinMaxCurve startRotation = 0f;
            public MinMaxCurve gravityModifier = 0f;
            public MinMaxGradient startColor = Color.white;
            public int maxParticles = 1000;
            public bool emissionEnabled = true;
            public MinMaxCurve rateOverTime = 10f;
            public MinMaxCurve rateOverDistance = 0f;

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

            public bool loop { get { return system.settings.loop; } set { system.settings.loop = value; } }
            public bool playOnAwake { get { return system.settings.playOnAwake; } set { system.settings.playOnAwake = value; } }
            public float simulationSpeed { get { return system.settings.simulationSpeed; } set { system.settings.simulationSpeed = value; } }
            public bool useUnscaledTime { get { return system.settings.useUnscaledTime; } set { system.settings.useUnscaledTime = value; } }
            public MinMaxCurve startDelay { get { return system.settings.startDelay; } set { system.settings.startDelay = value; } }
            public MinMaxCurve startLifetime { get { return system.settings.startLifetime; } set { system.settings.startLifetime = value; } }
            public MinMaxCurve startSpeed { get { return system.settings.startSpeed; } set { system.settings.startSpeed = value; } }
            public MinMaxCurve startSize { get { return system.settings.startSize; } set { system.settings.startSize = value; } }
            public MinMaxCurve startRotation { get { return system.settings.startRotation; } set { system.settings.startRotation = value; } }
            public MinMaxCurve gravityModifier { get { return system.settings.gravityModifier; } set { system.settings.gravityModifier = value; } }
            public MinMaxGradient startColor { get { return system.settings.startColor; } set { system.settings.startColor = value; } }
            public int maxParticles { get { return system.settings.maxParticles; } set { system.settings.maxParticles = Math.Max(0, value); } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled { get { return system.settings.emissionEnabled; } set { system.settings.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return system.settings.rateOverTime; } set { system.settings.rateOverTime = value; } }
            public MinMaxCurve rateOverDistance { get { return system.settings.rateOverDistance; } set { system.settings.rateOverDistance = value; } }
        }

        internal Settings settings = new Settings();

        bool playing;
        bool paused;
        // Playback time gathered before the current run (up to the last pause).
        float elapsedBefore;
        // Clock reading when the current run started.
        float runStart;
        int count;

        // A copy made by Instantiate has its own settings and starts stopped and empty.
        protected internal override void OnCloned()
        {
            settings = settings.Copy();
            playing = false;
            paused = false;
            elapsedBefore = 0f;
            count = 0;
        }

        public MainModule main { get { return new MainModule(this); } }

        public EmissionModule emission { get { return new EmissionModule(this); } }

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

        public bool isPaused { get { return playing && paused; } }

        public bool isStopped { get { return !playing || Finished; } }

        public bool isEmitting { get { return isPlaying && settings.emissionEnabled; } }

        public int particleCount { get { return count; } }

        // Playback position within the current cycle.
        public float time
        {
            get
            {
                if (!playing) return 0f;
                float t = Elapsed;
                if (settings.loop) return settings.duration > 0f ? t % settings.duration : 0f;
                return Mathf.Min(t, settings.duration);
            }
            set
            {
                elapsedBefore = Mathf.Max(0f, value);
                runStart = Clock;
            }
        }

        public float totalTime { get { return playing ? Elapsed : 0f; } }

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

        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.playing = false;
                ps.paused = false;
                ps.elapsedBefore = 0f;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) ps.count = 0;
            }
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (!ps.playing || ps.paused) continue;
                ps.elapsedBefore = ps.Elapsed;
                ps.paused = true;
            }
        }

        public void Clear() { Clear(true); }

        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) ps.count = 0;
        }

        public void Emit(int count)
        {
            this.count = Math.Min(settings.maxParticles, this.count + Math.Max(0, count));
        }

        public bool IsAlive() { return IsAlive(true); }

        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
                if (ps.isPlaying || ps.count > 0) return true;
            return false;
        }

        // Moves the playback on by t seconds (paused afterwards, as the engine leaves it).
        public void Simulate(float t, bool withChildren = true, bool restart = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                float start = restart ? 0f : ps.Elapsed;
                ps.playing = true;
                ps.paused = true;
                ps.elapsedBefore = start + t * ps.settings.simulationSpeed;
            }
        }
    }
}
