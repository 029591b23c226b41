// Stand-in for the Unity engine's AudioClip, written for this project's build; not the maker's code.
// A clip is its length and format; sample data is kept when a caller sets it.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] data = new float[0];
        float seconds;

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        public AudioClip() { channels = 1; frequency = 44100; }

        // Host-side: a clip of the given length in seconds (mono, 44.1 kHz, silent).
        public AudioClip(string name, float lengthSeconds)
        {
            this.name = name;
            channels = 1;
            frequency = 44100;
            seconds = Mathf.Max(0f, lengthSeconds);
            samples = (int)Math.Round(seconds * frequency);
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples < 0 || channels <= 0 || frequency <= 0) throw new ArgumentException("AudioClip.Create needs samples >= 0, channels > 0 and frequency > 0.");
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            clip.seconds = (float)lengthSamples / frequency;
            clip.data = new float[(long)lengthSamples * channels];
            return clip;
        }

        public float length { get { return seconds; } }

        protected internal override void OnCloned() { data = (float[])data.Clone(); }

        public bool SetData(float[] values, int offsetSamples)
        {
            if (values == null) return false;
            EnsureData();
            int start = offsetSamples * channels;
            for (int i = 0; i < values.Length && start + i < data.Length; i++) data[start + i] = values[i];
            return true;
        }

        public bool GetData(float[] values, int offsetSamples)
        {
            if (values == null) return false;
            EnsureData();
            int start = offsetSamples * channels;
            for (int i = 0; i < values.Length; i++) values[i] = start + i < data.Length ? data[start + i] : 0f;
            return true;
        }

        void EnsureData()
        {
            long n = (long)samples * channels;
            if (data.Length != n) Array.Resize(ref data, (int)n);
        }
    }
}
