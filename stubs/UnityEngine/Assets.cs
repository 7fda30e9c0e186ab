// Stand-in for Unity's assets: Resources and AssetBundle (what the host provides, else a blank asset of
// the asked type named after the path: the art is missing), Material (name, colours, texture offset and
// scale), Shader.PropertyToID, Texture2D (real pixels; PNG/JPG decode and encode through StbImageSharp and
// StbImageWriteSharp; ReadPixels reads the blank frame, which is the main camera's clear colour), Sprite,
// ImageConversion and ScreenCapture (a PNG of the blank frame at the screen size times the multiplier; on a
// phone platform the file name is taken inside persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static void Reset() => cache.Clear();
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out var o) && o) return o;
            // A path the host does not provide gives a blank placeholder of the asked type here,
            // where Unity's Resources.Load returns null for a missing asset.
            o = AssetProviders.Resources?.Invoke(path, type) ?? Engine.CreateAsset(() => Placeholders.Blank(type, path));
            cache[(path, type)] = o;
            return o;
        }
        /// <summary>
        /// Nothing is unloaded, and the operation comes back already done, while Unity unloads
        /// unused assets in the background.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public class AssetBundle : Object
    {
        static readonly HashSet<string> loaded = new HashSet<string>();
        internal static void Reset() => loaded.Clear();
        string file;
        readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (!File.Exists(full))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            if (loaded.Contains(full))
            {
                Debug.LogError("The AssetBundle '" + path
                    + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            loaded.Add(full);
            // Only the file's existence is checked and its contents are never read, while Unity
            // opens the archive and logs an error for a file that is not a valid bundle.
            return new AssetBundle { file = full, name = Path.GetFileName(full) };
        }
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (destroyed) return null;
            if (assets.TryGetValue((name, type), out var o) && o) return o;
            // A name the host does not provide gives a blank placeholder here, where Unity's
            // LoadAsset returns null for an asset the bundle does not contain.
            o = AssetProviders.Bundles?.Invoke(file, name, type) ?? Engine.CreateAsset(() => Placeholders.Blank(type, name));
            assets[(name, type)] = o;
            return o;
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            // The argument is ignored, so assets already loaded stay usable, while Unity destroys
            // them when it is true.
            loaded.Remove(file);
            destroyed = true;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly List<string> names = new List<string>();
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id))
            {
                id = names.Count + 1;
                ids[name] = id;
                names.Add(name);
            }
            return id;
        }
        internal static string NameOf(int id) => names[id - 1];
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;
        internal Renderer owner;
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
            textures = new Dictionary<string, Texture>(source.textures);
        }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetColor(string n, Color c) => colors[n] = c;
        public void SetColor(int id, Color c) => colors[Shader.NameOf(id)] = c;
        public Color GetColor(string n) => colors.TryGetValue(n, out var c) ? c : Color.white;
        public void SetTexture(string n, Texture t) => textures[n] = t;
        public Texture GetTexture(string n) => textures.TryGetValue(n, out var t) ? t : null;
        public void SetTextureOffset(string n, Vector2 v) => offsets[n] = v;
        public void SetTextureScale(string n, Vector2 v) => scales[n] = v;
        /// <summary>For the host's show: the colours and texture transforms set on this material.</summary>
        public string Describe()
        {
            var parts = new List<string>();
            foreach (var kv in colors) parts.Add(kv.Key + "=" + kv.Value);
            foreach (var kv in offsets) parts.Add(kv.Key + " offset=" + kv.Value);
            foreach (var kv in scales) parts.Add(kv.Key + " scale=" + kv.Value);
            foreach (var kv in textures) parts.Add(kv.Key + "=" + kv.Value?.name);
            return name + (parts.Count > 0 ? " [" + string.Join(", ", parts) + "]" : "");
        }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureFormat { RGB24 = 3 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; } = 256;
        public virtual int height { get; protected set; } = 256;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;   // row 0 is the bottom row, as in Unity
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        internal Texture2D() { }
        Color[] Pixels => pixels ??= Fill(width * height, new Color(0.804f, 0.804f, 0.804f, 0.804f));
        static Color[] Fill(int n, Color c)
        {
            var a = new Color[n];
            Array.Fill(a, c);
            return a;
        }

        public Color GetPixel(int x, int y)
        {
            // Out-of-range coordinates are always clamped here, while Unity clamps or repeats them
            // by the texture's wrap mode.
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return Pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color c)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            Pixels[y * width + x] = c;
        }
        /// <summary>
        /// Both overloads do nothing: pixels set here are read straight back, while Unity uploads
        /// them to the GPU on Apply.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }

        /// <summary>Reads from the frame: the frame is blank, in the main camera's clear colour.</summary>
        public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            var c = Camera.FrameColour();
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, c);
        }

        public bool LoadImage(byte[] data) => LoadImage(data, false);
        /// <summary>
        /// markNonReadable is ignored, so the pixels stay readable, unlike Unity, which frees the
        /// CPU copy when it is true.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            StbImageSharp.ImageResult img;
            try { img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (img == null) return false;
            width = img.Width;
            height = img.Height;
            var p = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;
                    p[y * width + x] = new Color(img.Data[i] / 255f, img.Data[i + 1] / 255f,
                        img.Data[i + 2] / 255f, img.Data[i + 3] / 255f);
                }
            pixels = p;
            return true;
        }

        byte[] Rgba()
        {
            var b = new byte[width * height * 4];
            var p = Pixels;
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = p[y * width + x];
                    int i = ((height - 1 - y) * width + x) * 4;
                    b[i] = Byte(c.r);
                    b[i + 1] = Byte(c.g);
                    b[i + 2] = Byte(c.b);
                    b[i + 3] = Byte(c.a);
                }
            return b;
        }
        static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

        public byte[] EncodeToPNG()
        {
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(Rgba(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }
        public byte[] EncodeToJPG() => EncodeToJPG(75);
        public byte[] EncodeToJPG(int quality)
        {
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WriteJpg(Rgba(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha,
                ms, quality);
            return ms.ToArray();
        }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(Texture2D tex, byte[] data) => tex.LoadImage(data);
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { name = texture.name };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100);
    }

    public static class ScreenCapture
    {
        /// <summary>Writes a PNG of the blank frame (the main camera's clear colour) at once.</summary>
        public static void CaptureScreenshot(string filename) => CaptureScreenshot(filename, 1);
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int m = Math.Max(1, superSize);
            // Unity's mobile players take the file name inside persistentDataPath.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                filename = Path.Combine(Application.persistentDataPath, filename);
            var t = new Texture2D(Screen.width * m, Screen.height * m);
            t.ReadPixels(new Rect(0, 0, t.width, t.height), 0, 0);
            try { File.WriteAllBytes(filename, t.EncodeToPNG()); }
            catch (Exception e) { Debug.LogError("Failed to store screen shot (" + filename + "): " + e.Message); }
        }
    }
}

namespace StandIn
{
    using UnityEngine;

    /// <summary>The host's art: what Resources.Load and AssetBundle.LoadAsset answer before a blank placeholder.</summary>
    public static class AssetProviders
    {
        public static Func<string, Type, Object> Resources;
        public static Func<string, string, Type, Object> Bundles;
    }
}
