// Stand-in for the Unity engine's AudioSource, written for this project's build; not the maker's code.
// No sound is made. A source keeps its settings and a playback clock in unscaled time (which stops while
// the source or AudioListener.pause pauses it): after Play it is playing for clip.length / |pitch|
// seconds unless it loops; PlayOneShot keeps it playing until the longest one-shot ends.
using System;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        AudioClip mainClip;
        float pitchValue = 1f;

        bool mainPlaying;
        float mainStart;       // source clock when playback (re)started or will start
        float mainStartPos;    // clip position at mainStart
        float oneShotEnd;      // source clock when the last one-shot ends

        bool paused;
        float pausedAt;
        float pausedTotal;

        public float volume = 1f;
        public bool loop;
        public bool mute;
        public float spatialBlend;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode;
        public bool ignoreListenerPause;

        // A copy made by Instantiate keeps the settings but is not playing.
        protected internal override void OnCloned()
        {
            mainPlaying = false;
            mainStartPos = 0f;
            oneShotEnd = 0f;
            paused = false;
            pausedTotal = 0f;
        }

        public AudioClip clip
        {
            get { return mainClip; }
            set
            {
                if (ReferenceEquals(value, mainClip)) return;
                mainClip = value;
                mainPlaying = false;
            }
        }

        // ---- clock ----
        float BaseClock { get { return Time.unscaledTime - (ignoreListenerPause ? 0f : AudioListener.PausedTime); } }

        float Clock { get { return (paused ? pausedAt : BaseClock) - pausedTotal; } }

        static float Rate(float pitch) { return Mathf.Max(Mathf.Abs(pitch), 1e-6f); }

        float RawPosition
        {
            get
            {
                float run = Mathf.Max(0f, Clock - mainStart);
                return mainStartPos + run * Mathf.Abs(pitchValue);
            }
        }

        bool MainActive
        {
            get
            {
                if (!mainPlaying || mainClip == null) return false;
                return loop || RawPosition < mainClip.length;
            }
        }

        public float pitch
        {
            get { return pitchValue; }
            set
            {
                // Keep the current position and go on at the new rate.
                if (mainPlaying)
                {
                    float pos = RawPosition;
                    float now = Clock;
                    if (now >= mainStart) { mainStartPos = pos; mainStart = now; }
                }
                pitchValue = value;
            }
        }

        public bool isPlaying
        {
            get
            {
                if (paused) return false;
                return MainActive || Clock < oneShotEnd;
            }
        }

        // ---- control ----
        public void Play() { PlayDelayed(0f); }

        public void PlayDelayed(float delay)
        {
            if (paused) Resume();
            if (mainClip == null) { mainPlaying = false; return; }
            mainPlaying = true;
            mainStart = Clock + Mathf.Max(0f, delay);
            mainStartPos = 0f;
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            if (paused) Resume();
            oneShotEnd = Mathf.Max(oneShotEnd, Clock + clip.length / Rate(pitchValue));
        }

        public void Stop()
        {
            mainPlaying = false;
            mainStartPos = 0f;
            if (paused) Resume();
            oneShotEnd = Clock;
        }

        void Resume()
        {
            pausedTotal += BaseClock - pausedAt;
            paused = false;
        }

        // Plays the clip from a temporary object at position, which is destroyed when the clip ends.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.spatialBlend = 1f;
            source.volume = volume;
            source.Play();
            Object.Destroy(go, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }
    }
}
