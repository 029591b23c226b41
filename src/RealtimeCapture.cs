/*
 * Renders one frame from a shared camera at a given pose and returns it as a new Texture2D; Awake
 * publishes the last awakened component through the static instance.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Quaternion = UnityEngine.Quaternion;

public class RealtimeCapture : MonoBehaviour
{
    public static RealtimeCapture instance;
    public Camera captureCamera;
    
    private void Awake()
    {
        instance = this;
    }
    
    
    public Texture2D CaptureTexture(UnityEngine.Vector3 cameraPosition, Quaternion cameraRotation)
    {
        this.captureCamera.transform.position = cameraPosition;
        this.captureCamera.transform.rotation = cameraRotation;
        
        // The camera needs a targetTexture: Render draws into it, and ReadPixels below copies from
        // RenderTexture.active, which is set here to the same texture.
        RenderTexture renderTexture = this.captureCamera.targetTexture;
        RenderTexture.active = renderTexture;

        this.captureCamera.Render();
        
        Texture2D texture = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.ARGB32, false);
        texture.ReadPixels(new UnityEngine.Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
        texture.Apply();

        return texture;
    }
}
