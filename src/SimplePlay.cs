/*
 * Plays one AnimationClip on this object's Animator through a PlayableGraph built on Start, and
 * destroys the graph in OnDestroy if it is still valid.
 */
using System;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;
using Random = UnityEngine.Random;

public class SimplePlay : MonoBehaviour
{
    public AnimationClip clip;
    public AudioClip sound;
    public GameObject effect;
    private PlayableGraph graph;


    void Start()
    {
        Play();

        // For a looping clip, Invoke finds the private parameterless Destroy below by name and
        // removes the object after one clip length.
        if (clip.isLooping)
        {
            Invoke("Destroy", clip.length);
        }
    }

    /// <summary>
    /// Each call destroys the graph of the call before and creates a new one.
    /// </summary>
    public void Play()
    {
        if (graph.IsValid())
            graph.Destroy();
        graph = PlayableGraph.Create();
        var playableOutput = AnimationPlayableOutput.Create(graph, name + " output", GetComponent<Animator>());
        var animationPlayable = AnimationClipPlayable.Create(graph, clip);
        playableOutput.SetSourcePlayable(animationPlayable);
        graph.Play();
    }

    private void Destroy()
    {
        graph.Destroy();
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        if (graph.IsValid())
            graph.Destroy();
    }
}
