// Stand-in for the Unity engine's Playables API (UnityEngine.Playables: PlayableGraph, Playable,
// PlayableOutput, DirectorUpdateMode, PlayState and their extension methods), written for this
// project's build; not the maker's code. A graph keeps its playables and outputs and whether it is
// playing; time moves on with the game clock its update mode names (Manual: only by Evaluate).
using System;
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public enum DirectorUpdateMode { DSPClock, GameTime, UnscaledGameTime, Manual }

    internal sealed class GraphData
    {
        internal static readonly List<GraphData> live = new List<GraphData>();

        internal string name;
        internal bool valid = true;
        internal bool playing;
        internal DirectorUpdateMode mode = DirectorUpdateMode.GameTime;
        internal readonly List<PlayableNode> playables = new List<PlayableNode>();
        internal readonly List<OutputNode> outputs = new List<OutputNode>();
        float accumulated;
        float clockAtPlay;

        static GraphData()
        {
            Host.OnReset += () => live.Clear();
        }

        float Clock
        {
            get
            {
                switch (mode)
                {
                    case DirectorUpdateMode.GameTime: return Time.time;
                    case DirectorUpdateMode.Manual: return 0f;
                    // DSPClock falls back to unscaled game time in this stub, while Unity's graphs
                    // in that mode follow the audio DSP clock.
                    default: return Time.unscaledTime;
                }
            }
        }

        // Seconds the graph has run.
        internal float Elapsed { get { return accumulated + (playing ? Clock - clockAtPlay : 0f); } }

        internal void SetPlaying(bool value)
        {
            if (value == playing) return;
            if (value) clockAtPlay = Clock;
            else accumulated += Clock - clockAtPlay;
            playing = value;
        }
    }

    internal sealed class PlayableNode
    {
        internal GraphData graph;
        internal object content;
        float anchor;

        internal PlayableNode(GraphData graph, object content)
        {
            this.graph = graph;
            this.content = content;
            anchor = graph.Elapsed;
        }
    }

    internal sealed class OutputNode
    {
        internal GraphData graph;
        internal string name;
        internal Object target;
        internal PlayableNode source;
    }

    public struct PlayableHandle
    {
        internal PlayableNode node;

        internal PlayableHandle(PlayableNode node) { this.node = node; }
    }

    public struct PlayableOutputHandle
    {
        internal OutputNode node;

        internal PlayableOutputHandle(OutputNode node) { this.node = node; }
    }

    public interface IPlayable
    {
        PlayableHandle GetHandle();
    }

    public interface IPlayableOutput
    {
        PlayableOutputHandle GetHandle();
    }

    public struct Playable : IPlayable
    {
        readonly PlayableHandle handle;

        public PlayableHandle GetHandle() { return handle; }
    }

    public struct PlayableOutput : IPlayableOutput
    {
        readonly PlayableOutputHandle handle;

        public PlayableOutputHandle GetHandle() { return handle; }
    }

    public struct PlayableGraph
    {
        internal GraphData data;

        public static PlayableGraph Create() { return Create(null); }

        public static PlayableGraph Create(string name)
        {
            GraphData d = new GraphData();
            d.name = name;
            GraphData.live.Add(d);
            return new PlayableGraph { data = d };
        }

        GraphData Valid
        {
            get
            {
                if (data == null || !data.valid) throw new InvalidOperationException("The PlayableGraph is not valid (never created, or destroyed).");
                return data;
            }
        }

        public bool IsValid() { return data != null && data.valid; }

        public void Play() { Valid.SetPlaying(true); }

        public void Destroy()
        {
            GraphData d = Valid;
            d.SetPlaying(false);
            d.valid = false;
            GraphData.live.Remove(d);
        }

        internal PlayableHandle AddPlayable(object content)
        {
            PlayableNode node = new PlayableNode(Valid, content);
            data.playables.Add(node);
            return new PlayableHandle(node);
        }

        internal PlayableOutputHandle AddOutput(string name, Object target)
        {
            OutputNode node = new OutputNode { graph = Valid, name = name, target = target };
            data.outputs.Add(node);
            return new PlayableOutputHandle(node);
        }
    }

    public static class PlayableOutputExtensions
    {
        static OutputNode Node<U>(U output) where U : struct, IPlayableOutput
        {
            OutputNode n = output.GetHandle().node;
            if (n == null || n.graph == null || !n.graph.valid) throw new InvalidOperationException("The PlayableOutput is not valid.");
            return n;
        }

        public static void SetSourcePlayable<U, V>(this U output, V value) where U : struct, IPlayableOutput where V : struct, IPlayable
        {
            OutputNode o = Node(output);
            PlayableNode p = value.GetHandle().node;
            if (p != null && p.graph != o.graph) throw new ArgumentException("The playable belongs to another graph.");
            o.source = p;
        }
    }
}
