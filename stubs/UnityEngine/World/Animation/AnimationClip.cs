// Stand-in for the Unity engine's AnimationClip and RuntimeAnimatorController, written for this
// project's build; not the maker's code. Clips are assets: a host makes them with their length and
// whether they loop.
using System;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public class AnimationClip : Object
    {
        float clipLength;
        bool looping;

        public float frameRate = 60f;
        public WrapMode wrapMode;
        public bool legacy;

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

        public bool empty { get { return clipLength <= 0f; } }
    }

    public class RuntimeAnimatorController : Object
    {
        AnimationClip[] clips;

        public RuntimeAnimatorController() { clips = new AnimationClip[0]; }

        // Host-side: a controller that uses the given clips.
        public RuntimeAnimatorController(string name, params AnimationClip[] clips)
        {
            this.name = name;
            this.clips = clips != null ? (AnimationClip[])clips.Clone() : new AnimationClip[0];
        }

        protected internal override void OnCloned() { clips = (AnimationClip[])clips.Clone(); }

        public AnimationClip[] animationClips { get { return (AnimationClip[])clips.Clone(); } }
    }
}
