// Stand-in for the Unity engine's AudioMixer and AudioMixerGroup (UnityEngine.Audio), written for this
// project's build; not the maker's code. A mixer keeps its exposed parameters by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        public AudioMixer() { }

        // Host-side: a mixer with the named exposed parameters (value 0) and groups.
        public AudioMixer(string name, IEnumerable<string> exposedParameters, params string[] groupNames)
        {
            this.name = name;
            if (exposedParameters != null)
                foreach (string p in exposedParameters) parameters[p] = 0f;
            if (groupNames != null)
                foreach (string g in groupNames) groups.Add(new AudioMixerGroup(this, g));
        }

        public AudioMixerGroup outputAudioMixerGroup;

        public bool SetFloat(string name, float value)
        {
            if (name == null) return false;
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            if (name != null && parameters.TryGetValue(name, out value)) return true;
            value = 0f;
            return false;
        }

        public bool ClearFloat(string name) { return name != null && parameters.Remove(name); }

        // Groups whose name contains subPath.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return groups.FindAll(g => subPath == null || g.name.Contains(subPath)).ToArray();
        }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; private set; }

        public AudioMixerGroup() { }

        public AudioMixerGroup(AudioMixer mixer, string name)
        {
            audioMixer = mixer;
            this.name = name;
        }
    }
}
