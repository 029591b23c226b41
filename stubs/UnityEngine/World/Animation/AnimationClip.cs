// Stand-in for the Unity engine's AnimationClip and RuntimeAnimatorController, written for this
// project's build; not the maker's code. Clips are assets: a host makes them with their length and
// whether they loop.
using System;

namespace UnityEngine
{

    public class AnimationClip : Object
    {
        float clipLength;
        bool looping;

        public AnimationClip() { }

        // Host-side: a clip of the given length in seconds.
        public AnimationClip(string name, float length, bool isLooping = false)
        {
            this.name = name;
            clipLength = Mathf.Max(0f, length);
            looping = isLooping;
        }

        public float length { get { return clipLength; } }

        public bool isLooping { get { return looping; } }
    }

    public class RuntimeAnimatorController : Object
    {
        AnimationClip[] clips;

        public RuntimeAnimatorController() { clips = new AnimationClip[0]; }

        protected internal override void OnCloned() { clips = (AnimationClip[])clips.Clone(); }
    }
}
