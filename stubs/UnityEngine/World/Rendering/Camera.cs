// Stand-in for the Unity engine's Camera, written for this project's build; not the maker's code.
// Nothing is drawn. Projections are a plain pinhole (or orthographic box) looking down the camera's
// +Z axis; Render() only clears its target texture to the background colour.
using System;
using System.Linq;

namespace UnityEngine
{

    public class Camera : Behaviour
    {
        float aspectOverride = -1f;

        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture;

        // The first enabled camera in the scene tagged "MainCamera".
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera")); }
        }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }

        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public float aspect
        {
            get
            {
                if (aspectOverride > 0f) return aspectOverride;
                int h = pixelHeight;
                return h > 0 ? (float)pixelWidth / h : 1f;
            }
            set { aspectOverride = value; }
        }

        // Renders nothing: a RenderTexture target keeps its size and is cleared to the background colour.
        public void Render()
        {
            if (targetTexture != null) targetTexture.Fill(backgroundColor);
        }

        // Half the view's height and width at distance z in front of the camera.
        void HalfExtents(float z, out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            halfW = halfH * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 q = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfW, halfH;
            HalfExtents(q.z, out halfW, out halfH);
            if (Mathf.Abs(halfH) < 1e-12f || Mathf.Abs(halfW) < 1e-12f) return new Vector3(0.5f, 0.5f, q.z);
            return new Vector3(0.5f + q.x / (2f * halfW), 0.5f + q.y / (2f * halfH), q.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfW, halfH;
            HalfExtents(position.z, out halfW, out halfH);
            Vector3 q = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
            return transform.position + transform.rotation * q;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            float w = Mathf.Max(1, pixelWidth), h = Mathf.Max(1, pixelHeight);
            return new Vector3(position.x / w, position.y / h, position.z);
        }

        // From the near plane through the point, away from the camera.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, Mathf.Max(farClipPlane, nearClipPlane + 1f)));
            return new Ray(near, (far - near).normalized);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }
}
