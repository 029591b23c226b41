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

        public AnimationClip GetAnimationClip()
        {
            return handle.IsValid() ? handle.node.content as AnimationClip : null;
        }

        public static implicit operator Playable(AnimationClipPlayable playable) { return new Playable(playable.handle); }
    }

    public struct AnimationPlayableOutput : IPlayableOutput
    {
        readonly PlayableOutputHandle handle;

        internal AnimationPlayableOutput(PlayableOutputHandle handle) { this.handle = handle; }

        public static AnimationPlayableOutput Null { get { return new AnimationPlayableOutput(PlayableOutputHandle.Null); } }

        public static AnimationPlayableOutput Create(PlayableGraph graph, string name, Animator target)
        {
            return new AnimationPlayableOutput(graph.AddOutput(name, target));
        }

        public PlayableOutputHandle GetHandle() { return handle; }

        public Animator GetTarget() { return handle.IsValid() ? handle.node.target as Animator : null; }

        public void SetTarget(Animator value)
        {
            if (!handle.IsValid()) throw new InvalidOperationException("The PlayableOutput is not valid.");
            handle.node.target = value;
        }

        public static implicit operator PlayableOutput(AnimationPlayableOutput output) { return new PlayableOutput(output.handle); }
    }

    public static class AnimationPlayableUtilities
    {
        // Makes a graph that plays clip on animator, starts it, and hands the graph back.
        public static AnimationClipPlayable PlayClip(Animator animator, AnimationClip clip, out PlayableGraph graph)
        {
            graph = PlayableGraph.Create();
            AnimationPlayableOutput output = AnimationPlayableOutput.Create(graph, "AnimationClip", animator);
            AnimationClipPlayable playable = AnimationClipPlayable.Create(graph, clip);
            output.SetSourcePlayable(playable);
            graph.Play();
            return playable;
        }
    }
}
