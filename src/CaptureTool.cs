/*
 * Runs in edit mode as well as play mode and holds capture settings, plus a static helper that
 * copies a RenderTexture into a new ARGB32 Texture2D.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using Component = UnityEngine.Component;
using Object = UnityEngine.Object;
using Quaternion = UnityEngine.Quaternion;

[ExecuteInEditMode]
public class CaptureTool : MonoBehaviour
{
    public Animator targetModel;
    public AnimationClip[] animations;
    public int fps;
    public RenderTexture renderTexture;
    public bool capture;
    private bool isCapturing;
    private bool isCapturingPostProccessRunning;

    public PlayableGraph graph;
    private Coroutine captureCoroutine;
    private string savePath;

    public static Texture2D RenderTextureToTexture2D(RenderTexture rTex)
    {
        Texture2D tex = new Texture2D(rTex.width, rTex.height, TextureFormat.ARGB32, false);
        // ReadPixels reads from RenderTexture.active, so this has to come first; the active target
        // is left pointing at rTex afterwards.
        RenderTexture.active = rTex;
        tex.ReadPixels(new Rect(0, 0, rTex.width, rTex.height), 0, 0);
        tex.Apply();

        return tex;
    }
}
