// Stand-in for the Unity engine's AudioMixer (UnityEngine.Audio), written for this project's build; not the
// maker's code. A mixer is a plain object.

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {

        public AudioMixer() { }
    }
}
