// Stand-in for the Unity engine's Playables API (UnityEngine.Playables: PlayableGraph, Playable,
// PlayableOutput, DirectorUpdateMode, PlayState and their extension methods), written for this
// project's build; not the maker's code. A graph keeps its playables and outputs and whether it is
// playing; time moves on with the game clock its update mode names (Manual: only by Evaluate).
using System;
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public enum DirectorUpdateMode { DSPClock, GameTime, UnscaledGameTime, Manual }

    public enum PlayState { Paused, Playing }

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

        internal void SetMode(DirectorUpdateMode value)
        {
            bool was = playing;
            SetPlaying(false);
            mode = value;
            SetPlaying(was);
        }

        internal void Advance(float dt) { accumulated += dt; }
    }

    internal sealed class PlayableNode
    {
        internal GraphData graph;
        internal object content;
        internal bool valid = true;
        internal PlayState state = PlayState.Playing;
        internal double speed = 1.0;
        double baseTime;
        float anchor;

        internal PlayableNode(GraphData graph, object content)
        {
            this.graph = graph;
            this.content = content;
            anchor = graph.Elapsed;
        }

        internal bool IsValid { get { return valid && graph != null && graph.valid; } }

        internal double Time
        {
            get { return state == PlayState.Playing ? baseTime + (graph.Elapsed - anchor) * speed : baseTime; }
            set { baseTime = value; anchor = graph.Elapsed; }
        }

        internal void SetState(PlayState value)
        {
            if (value == state) return;
            double now = Time;
            state = value;
            Time = now;
        }

        internal void SetSpeed(double value)
        {
            double now = Time;
            speed = value;
            Time = now;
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

        public bool IsValid() { return node != null && node.IsValid; }

        public static PlayableHandle Null { get { return new PlayableHandle(null); } }
    }

    public struct PlayableOutputHandle
    {
        internal OutputNode node;

        internal PlayableOutputHandle(OutputNode node) { this.node = node; }

        public bool IsValid() { return node != null && node.graph != null && node.graph.valid; }

        public static PlayableOutputHandle Null { get { return new PlayableOutputHandle(null); } }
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

        internal Playable(PlayableHandle handle) { this.handle = handle; }

        public static Playable Null { get { return new Playable(PlayableHandle.Null); } }

        public static Playable Create(PlayableGraph graph, int inputCount = 0)
        {
            return new Playable(graph.AddPlayable(null));
        }

        public PlayableHandle GetHandle() { return handle; }
    }

    public struct PlayableOutput : IPlayableOutput
    {
        readonly PlayableOutputHandle handle;

        internal PlayableOutput(PlayableOutputHandle handle) { this.handle = handle; }

        public static PlayableOutput Null { get { return new PlayableOutput(PlayableOutputHandle.Null); } }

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

        public bool IsPlaying() { return data != null && data.valid && data.playing; }

        public bool IsDone() { return false; }

        public void Play() { Valid.SetPlaying(true); }

        public void Stop() { Valid.SetPlaying(false); }

        public void Destroy()
        {
            GraphData d = Valid;
            d.SetPlaying(false);
            d.valid = false;
            GraphData.live.Remove(d);
        }

        // Manual graphs move on only here; any graph may be evaluated by a step.
        public void Evaluate(float deltaTime = 0f) { Valid.Advance(deltaTime); }

        public void SetTimeUpdateMode(DirectorUpdateMode value) { Valid.SetMode(value); }

        public DirectorUpdateMode GetTimeUpdateMode() { return Valid.mode; }

        public string GetEditorName() { return Valid.name; }

        public int GetPlayableCount() { return Valid.playables.Count; }

        public int GetOutputCount() { return Valid.outputs.Count; }

        public PlayableOutput GetOutput(int index) { return new PlayableOutput(new PlayableOutputHandle(Valid.outputs[index])); }

        public int GetRootPlayableCount() { return Valid.outputs.FindAll(o => o.source != null).Count; }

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

        // The content (e.g. an AnimationClip) that a playing graph feeds to target, or null.
        internal static object PlayingOn(Object target)
        {
            for (int i = GraphData.live.Count - 1; i >= 0; i--)
            {
                GraphData g = GraphData.live[i];
                if (!g.valid || !g.playing) continue;
                foreach (OutputNode o in g.outputs)
                    if (ReferenceEquals(o.target, target) && o.source != null && o.source.IsValid && o.source.state == PlayState.Playing)
                        return o.source.content;
            }
            return null;
        }
    }

    public static class PlayableExtensions
    {
        static PlayableNode Node<U>(U playable) where U : struct, IPlayable
        {
            PlayableNode n = playable.GetHandle().node;
            if (n == null || !n.IsValid) throw new InvalidOperationException("The Playable is not valid.");
            return n;
        }

        public static bool IsValid<U>(this U playable) where U : struct, IPlayable { return playable.GetHandle().IsValid(); }

        public static PlayableGraph GetGraph<U>(this U playable) where U : struct, IPlayable { return new PlayableGraph { data = Node(playable).graph }; }

        public static double GetTime<U>(this U playable) where U : struct, IPlayable { return Node(playable).Time; }

        public static void SetTime<U>(this U playable, double value) where U : struct, IPlayable { Node(playable).Time = value; }

        public static double GetSpeed<U>(this U playable) where U : struct, IPlayable { return Node(playable).speed; }

        public static void SetSpeed<U>(this U playable, double value) where U : struct, IPlayable { Node(playable).SetSpeed(value); }

        public static PlayState GetPlayState<U>(this U playable) where U : struct, IPlayable { return Node(playable).state; }

        public static void Play<U>(this U playable) where U : struct, IPlayable { Node(playable).SetState(PlayState.Playing); }

        public static void Pause<U>(this U playable) where U : struct, IPlayable { Node(playable).SetState(PlayState.Paused); }

        public static void Destroy<U>(this U playable) where U : struct, IPlayable
        {
            PlayableNode n = Node(playable);
            n.valid = false;
            n.graph.playables.Remove(n);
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

        public static bool IsOutputValid<U>(this U output) where U : struct, IPlayableOutput { return output.GetHandle().IsValid(); }

        public static void SetSourcePlayable<U, V>(this U output, V value) where U : struct, IPlayableOutput where V : struct, IPlayable
        {
            OutputNode o = Node(output);
            PlayableNode p = value.GetHandle().node;
            if (p != null && p.graph != o.graph) throw new ArgumentException("The playable belongs to another graph.");
            o.source = p;
        }

        public static Playable GetSourcePlayable<U>(this U output) where U : struct, IPlayableOutput
        {
            return new Playable(new PlayableHandle(Node(output).source));
        }

        public static Object GetReferenceObject<U>(this U output) where U : struct, IPlayableOutput { return Node(output).target; }
    }
}
