// Stand-in for the Unity engine's animation playables (UnityEngine.Animations: AnimationClipPlayable,
// AnimationPlayableOutput, AnimationPlayableUtilities), written for this project's build; not the
// maker's code. See Playables.cs: a playing graph records which clip feeds which Animator.
using System;
using UnityEngine.Playables;

namespace UnityEngine.Animations
{
    public struct AnimationClipPlayable : IPlayable
    {
        readonly PlayableHandle handle;

        internal AnimationClipPlayable(PlayableHandle handle) { this.handle = handle; }

        public static AnimationClipPlayable Create(PlayableGraph graph, AnimationClip clip)
        {
            return new AnimationClipPlayable(graph.AddPlayable(clip));
        }

        public PlayableHandle GetHandle() { return handle; }
    }

    public struct AnimationPlayableOutput : IPlayableOutput
    {
        readonly PlayableOutputHandle handle;

        internal AnimationPlayableOutput(PlayableOutputHandle handle) { this.handle = handle; }

        public static AnimationPlayableOutput Create(PlayableGraph graph, string name, Animator target)
        {
            return new AnimationPlayableOutput(graph.AddOutput(name, target));
        }

        public PlayableOutputHandle GetHandle() { return handle; }
    }
}
