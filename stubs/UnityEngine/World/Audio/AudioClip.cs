// Stand-in for the Unity engine's AudioClip, written for this project's build; not the maker's code.
// A clip is its length and format.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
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

        public float length { get { return seconds; } }

    }
}
