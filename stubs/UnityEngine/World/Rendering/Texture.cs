// Stand-in for the Unity engine's Texture, Texture2D, RenderTexture and their enums, written for this
// project's build; not the maker's code. Textures keep a real pixel array; ReadPixels copies from the
// active RenderTexture (whose pixels a camera's Render clears to its background colour).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Texture keeps the size in w and h. Texture2D refuses writes to width and height and
    /// allocates its pixel array when constructed. RenderTexture allocates its pixel array only
    /// when it is first read or filled, and reallocates it whenever the stored count no longer
    /// matches w×h.
    /// </summary>
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, R8 = 63, RG16 = 62 }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16, DefaultHDR = 9 }

    public class Texture : Object
    {
        internal int w;
        internal int h;

        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }
        public bool isReadable { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture size must not be negative.");
            w = width;
            h = height;
            format = textureFormat;
            mipmapCount = mipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(width, height)), 2)) : 1;
            isReadable = true;
            pixels = new Color[width * height];
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
            : this(width, height, textureFormat, mipChain) { }

        public override int width { get { return w; } set { throw new InvalidOperationException("Texture2D width is read-only; use Resize."); } }
        public override int height { get { return h; } set { throw new InvalidOperationException("Texture2D height is read-only; use Resize."); } }

        protected internal override void OnCloned() { pixels = (Color[])pixels.Clone(); }

        // Copies the rectangle `source` of the active RenderTexture into this texture at (destX, destY).
        // Without an active RenderTexture nothing is rendered anywhere, so the area reads as black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            RenderTexture rt = RenderTexture.active;
            int sx = Mathf.RoundToInt(source.x), sy = Mathf.RoundToInt(source.y);
            int sw = Mathf.RoundToInt(source.width), sh = Mathf.RoundToInt(source.height);
            for (int y = 0; y < sh; y++)
            {
                for (int x = 0; x < sw; x++)
                {
                    int dx = destX + x, dy = destY + y;
                    if (dx < 0 || dy < 0 || dx >= w || dy >= h) continue;
                    pixels[dy * w + dx] = rt != null ? rt.GetPixel(sx + x, sy + y) : Color.black;
                }
            }
        }

        public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }

        // Pixels are used as they are; there is no GPU copy to upload.
        public void Apply() { Apply(true, false); }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false)
        {
            // Only the flag changes in this stub, so GetPixel and ReadPixels keep working
            // afterwards. Unity frees the CPU copy of the pixels instead, and later reads of that
            // texture then throw.
            if (makeNoLongerReadable) isReadable = false;
        }
    }

    public class RenderTexture : Texture
    {
        static RenderTexture activeTexture;

        Color[] pixels = new Color[0];
        bool created;

        public int depth;
        public RenderTextureFormat format;

        static RenderTexture()
        {
            Host.OnReset += () => activeTexture = null;
        }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            w = width;
            h = height;
            this.depth = depth;
            this.format = format;
        }

        public RenderTexture(RenderTexture textureToCopy)
            : this(textureToCopy.width, textureToCopy.height, textureToCopy.depth, textureToCopy.format) { }

        public static RenderTexture active
        {
            get { return activeTexture; }
            set { activeTexture = value; }
        }

        protected internal override void OnCloned() { pixels = (Color[])pixels.Clone(); created = false; }

        void EnsurePixels()
        {
            if (pixels.Length != w * h) pixels = new Color[w * h];
        }

        internal Color GetPixel(int x, int y)
        {
            if (x < 0 || y < 0 || x >= w || y >= h) return Color.black;
            EnsurePixels();
            return pixels[y * w + x];
        }

        internal void Fill(Color color)
        {
            EnsurePixels();
            created = true;
            for (int i = 0; i < pixels.Length; i++) pixels[i] = color;
        }
    }
}
