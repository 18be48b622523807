// Stand-in for UnityEngine's textures (Texture, Texture2D, RenderTexture, Cubemap), Sprite and WebCamTexture: pixels held in Color arrays.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Texture2D keeps its pixels in one array, row by row from the bottom row (index y * width +
    /// x), and Apply does nothing because no copy exists on a graphics card. EncodeToPNG and
    /// LoadImage pass through Png, which writes rows top first and flips them back on reading, so a
    /// round trip keeps every pixel.
    /// </summary>
    public enum TextureDimension { Unknown = -1, None = 0, Any = 1, Tex2D = 2, Tex3D = 3, Cube = 4, Tex2DArray = 5, CubeArray = 6 }
}

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, ETC_RGB4 = 34, ETC2_RGBA8 = 47, ASTC_RGB_4x4 = 48 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum RenderTextureReadWrite { Default, Linear, sRGB }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public TextureWrapMode wrapMode { get; set; }
        public virtual TextureDimension dimension => TextureDimension.Tex2D;
    }

    public class Texture2D : Texture
    {
        internal Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height, format, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear)
        {
            m_Width = width; m_Height = height; this.format = format; mipmapCount = mipChain ? 1 + (int)Math.Log(Math.Max(1, Math.Max(width, height)), 2) : 1;
            m_Pixels = new Color[width * height];
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(205, 205, 205, 205);
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }

        public Color GetPixel(int x, int y) => m_Pixels[Wrap(y, m_Height) * m_Width + Wrap(x, m_Width)];
        int Wrap(int v, int n) => wrapMode == TextureWrapMode.Repeat ? ((v % n) + n) % n : Math.Max(0, Math.Min(n - 1, v));
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = c; }
        public Color[] GetPixels() => (Color[])m_Pixels.Clone();
        public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }
        public void SetPixels(int x, int y, int w, int h, Color[] colors) { SetPixels(x, y, w, h, colors, 0); }
        public void SetPixels(int x, int y, int w, int h, Color[] colors, int miplevel)
        {
            if (colors == null || colors.Length < w * h) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data provided");
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) SetPixel(x + i, y + j, colors[j * w + i]);
        }
        public Color32[] GetPixels32() { var r = new Color32[m_Pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_Pixels[i]; return r; }
        public void SetPixels32(Color32[] colors) { SetPixels32(colors, 0); }
        public void SetPixels32(Color32[] colors, int miplevel)
        {
            if (colors == null || colors.Length < m_Pixels.Length) throw new ArgumentException("Texture2D.SetPixels32: array size does not match texture size");
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = colors[i];
        }
        public void Apply() { }
        public bool Resize(int w, int h) { m_Width = w; m_Height = h; m_Pixels = new Color[w * h]; return true; }

        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            RenderTexture rt = RenderTexture.active;
            // With no active RenderTexture every pixel inside the screen size reads as black,
            // since no screen image is kept; Unity copies what was rendered.
            int sw = rt != null ? rt.width : Screen.width, sh = rt != null ? rt.height : Screen.height;
            for (int j = 0; j < (int)source.height; j++)
                for (int i = 0; i < (int)source.width; i++)
                {
                    int sx = (int)source.x + i, sy = (int)source.y + j;
                    if (sx < 0 || sy < 0 || sx >= sw || sy >= sh) continue;
                    SetPixel(destX + i, destY + j, rt != null ? rt.m_Pixels[sy * sw + sx] : Color.black);
                }
        }

        internal static Color[] CopyBlock(Color[] src, int srcWidth, int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) Array.Copy(src, (y + j) * srcWidth + x, r, j * w, w);
            return r;
        }

        public byte[] EncodeToPNG() => Png.Encode(GetPixels32(), m_Width, m_Height);
        // A JPEG encoder is not needed by any job: the JPG call writes the same pixels as PNG bytes.
        public byte[] EncodeToJPG() => EncodeToPNG();
        public bool LoadImage(byte[] data) => LoadImage(data, false);
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            int w, h; Color32[] px;
            // JPEG data and PNGs other than 8-bit RGB or RGBA without interlacing give false here,
            // unlike Unity, which loads them.
            if (!Png.Decode(data, out w, out h, out px)) return false;
            Resize(w, h); SetPixels32(px);
            return true;
        }
    }

    // A small PNG codec for 8-bit RGB/RGBA, non-interlaced images (what EncodeToPNG writes).
    static class Png
    {
        static readonly byte[] Sig = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>
        /// Each row gets filter byte 0 and four bytes per pixel, and rows go out from the top (y =
        /// h - 1) down, since the array starts at the bottom row.
        /// </summary>
        public static byte[] Encode(Color32[] px, int w, int h)
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = h - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < w; x++) { var c = px[y * w + x]; z.WriteByte(c.r); z.WriteByte(c.g); z.WriteByte(c.b); z.WriteByte(c.a); }
                }
            var o = new MemoryStream(); o.Write(Sig, 0, 8);
            var ihdr = new byte[13]; BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(o, "IHDR", ihdr); Chunk(o, "IDAT", raw.ToArray()); Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }

        public static bool Decode(byte[] d, out int w, out int h, out Color32[] px)
        {
            w = h = 0; px = null;
            if (d == null || d.Length < 33) return false;
            for (int i = 0; i < 8; i++) if (d[i] != Sig[i]) return false;
            var idat = new MemoryStream(); int depth = 0, type = 0, interlace = 0;
            for (int p = 8; p + 8 <= d.Length;)
            {
                int len = RBE(d, p); string t = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
                if (t == "IHDR") { w = RBE(d, p + 8); h = RBE(d, p + 12); depth = d[p + 16]; type = d[p + 17]; interlace = d[p + 20]; }
                else if (t == "IDAT") idat.Write(d, p + 8, len);
                else if (t == "IEND") break;
                p += 12 + len;
            }
            if (depth != 8 || (type != 6 && type != 2) || interlace != 0 || w <= 0 || h <= 0) return false;
            int bpp = type == 6 ? 4 : 3, stride = w * bpp;
            var rows = new byte[h * (stride + 1)];
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress)) { int n = 0, r; while (n < rows.Length && (r = z.Read(rows, n, rows.Length - n)) > 0) n += r; }
            var cur = new byte[stride]; var prev = new byte[stride];
            px = new Color32[w * h];
            for (int y = 0; y < h; y++)
            {
                int f = rows[y * (stride + 1)];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0, x = rows[y * (stride + 1) + 1 + i];
                    int pr = a + b - c, pa = Math.Abs(pr - a), pb = Math.Abs(pr - b), pc = Math.Abs(pr - c);
                    // Undoes the PNG row filters: 1 adds the byte to the left, 2 the byte above, 3
                    // their average, 4 whichever of left, above or upper-left lies nearest to left
                    // + above - upper-left.
                    cur[i] = (byte)(x + (f == 1 ? a : f == 2 ? b : f == 3 ? (a + b) / 2 : f == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0));
                }
                for (int x = 0; x < w; x++) px[(h - 1 - y) * w + x] = new Color32(cur[x * bpp], cur[x * bpp + 1], cur[x * bpp + 2], bpp == 4 ? cur[x * bpp + 3] : (byte)255);
                var t = prev; prev = cur; cur = t;
            }
            return true;
        }

        static void Chunk(Stream o, string type, byte[] data)
        {
            var b = new byte[4]; BE(b, 0, data.Length); o.Write(b, 0, 4);
            var td = new byte[4 + data.Length]; System.Text.Encoding.ASCII.GetBytes(type, 0, 4, td, 0); Array.Copy(data, 0, td, 4, data.Length);
            o.Write(td, 0, td.Length);
            // The CRC covers the four type letters and the data, as PNG requires, but not the
            // length.
            BE(b, 0, (int)Crc(td)); o.Write(b, 0, 4);
        }
        static uint Crc(byte[] d)
        {
            uint c = 0xffffffff;
            foreach (var x in d) { c ^= x; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1; }
            return c ^ 0xffffffff;
        }
        static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static int RBE(byte[] b, int o) => b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3];
    }

    public class RenderTexture : Texture
    {
        internal Color[] m_Pixels;
        bool m_Created;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        { m_Width = width; m_Height = height; this.depth = depth; this.format = format; m_Pixels = new Color[width * height]; }

        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public override int width { get { return m_Width; } set { m_Width = value; m_Pixels = new Color[m_Width * m_Height]; } }
        public override int height { get { return m_Height; } set { m_Height = value; m_Pixels = new Color[m_Width * m_Height]; } }
        public bool Create() { m_Created = true; return true; }
        public void Release() { m_Created = false; }
        internal void Fill(Color c) { for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = c; }
    }

    public class Cubemap : Texture
    {
        public Cubemap(int width, TextureFormat format, bool mipmap) { m_Width = m_Height = width; this.format = format; }
        public TextureFormat format { get; private set; }
        public override TextureDimension dimension => TextureDimension.Cube;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit, 0f), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null) return null;
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = "" };
        }
    }

    public struct WebCamDevice
    {
        // Stand-in constructor: a host or test describes the cameras the machine would have.
        public WebCamDevice(string name, bool isFrontFacing) { m_Name = name; m_Front = isFrontFacing; }
        string m_Name; bool m_Front;
        public string name => m_Name;
        public bool isFrontFacing => m_Front;
    }

    public class WebCamTexture : Texture
    {
        // Stand-in setting: the cameras this machine has (none by default).
        public static List<WebCamDevice> StandInDevices = new List<WebCamDevice>();
        public static WebCamDevice[] devices => StandInDevices.ToArray();

        Color[] m_Frame = new Color[16 * 16];

        public WebCamTexture() : this("", 0, 0, 0) { }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(deviceName, requestedWidth, requestedHeight, 0) { }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName; this.requestedWidth = requestedWidth; this.requestedHeight = requestedHeight; this.requestedFPS = requestedFPS;
            m_Width = m_Height = 16;
        }

        public string deviceName { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public float requestedFPS { get; set; }
        public bool isPlaying { get; private set; }
        // Stand-in settings: how this machine's camera delivers its frames (degrees clockwise, flipped upside down).
        public static int StandInRotationAngle;
        public static bool StandInVerticallyMirrored;
        public int videoRotationAngle => isPlaying ? StandInRotationAngle : 0;
        public bool videoVerticallyMirrored => isPlaying && StandInVerticallyMirrored;

        public void Play()
        {
            if (StandInDevices.Count == 0) { Debug.LogError("Cannot start webcam: no camera device"); return; }
            if (!string.IsNullOrEmpty(deviceName) && !StandInDevices.Exists(d => d.name == deviceName)) { Debug.LogError("Cannot find webcam " + deviceName); return; }
            // Play sizes the frame to the requested size, 640 by 480 when none is given, and fills
            // it black; no camera image ever arrives, unlike Unity, which streams frames from the
            // device.
            m_Width = requestedWidth > 0 ? requestedWidth : 640; m_Height = requestedHeight > 0 ? requestedHeight : 480;
            m_Frame = new Color[m_Width * m_Height];
            for (int i = 0; i < m_Frame.Length; i++) m_Frame[i] = Color.black;
            isPlaying = true;
        }
        public void Stop() { isPlaying = false; }

        public Color[] GetPixels(int x, int y, int w, int h) => Texture2D.CopyBlock(m_Frame, m_Width, x, y, w, h);
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }
}
