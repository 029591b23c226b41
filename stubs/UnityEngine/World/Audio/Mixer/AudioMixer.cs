// Stand-in for the Unity engine's AudioMixer and AudioMixerGroup (UnityEngine.Audio), written for this
// project's build; not the maker's code. A mixer keeps its exposed parameters by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {

        public AudioMixer() { }
    }
}
