// Stand-in for UnityEngine's Resources and TextAsset: text assets from Assets/Resources/<path>.*, art as blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data;
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd();
        public override string ToString() => text;
    }

    // Files under Assets/Resources: .txt/.json/.xml/.bytes/.csv are TextAssets; .png/.jpg load into a Texture2D (or Sprite);
    // an empty marker file .cubemap/.wav/.mp3/.ogg/.aac/.mat stands for art of that kind. Art asked for by type comes back as
    // a blank placeholder even when no file is there; anything else missing is null, as in Unity.
    public static class Resources
    {
        static readonly string[] TextExt = { ".txt", ".json", ".xml", ".bytes", ".csv", ".html", ".htm", ".yaml" };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        // Every live object of the type, inactive ones and assets included.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => StandIn.Runtime.FindAll(typeof(T), false, true).ConvertAll(o => (T)o).ToArray();
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (loaded.TryGetValue((path, systemTypeInstance), out var o) && o != null) return o;
            o = Find(path, systemTypeInstance);
            if (o != null) { o.name = Path.GetFileName(path); loaded[(path, systemTypeInstance)] = o; }
            return o;
        }

        static Object Find(string path, Type t)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, stem + ".*").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")) : null;
            string ext = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
            if (file != null && TextExt.Contains(ext) && t.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(File.ReadAllBytes(file));
            if ((ext == ".png" || ext == ".jpg" || ext == ".jpeg") && (t.IsAssignableFrom(typeof(Texture2D)) || t == typeof(Sprite)))
            {
                var tex = new Texture2D(1, 1);
                tex.LoadImage(File.ReadAllBytes(file));
                return t == typeof(Sprite) ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
            }
            Type kind = ext == ".cubemap" ? typeof(Cubemap) : ext == ".mat" ? typeof(Material)
                : ext == ".wav" || ext == ".mp3" || ext == ".ogg" || ext == ".aac" ? typeof(AudioClip) : null;
            if (kind != null && t.IsAssignableFrom(kind)) return Placeholder(kind);
            return t == typeof(Object) ? null : Placeholder(t);
        }

        static Object Placeholder(Type t)
        {
            if (t == typeof(Cubemap)) return new Cubemap(1, TextureFormat.RGBA32, false);
            if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(1, 1);
            if (t == typeof(Sprite)) return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            if (t == typeof(AudioClip)) return AudioClip.Create("", 1, 1, 44100, false);
            if (t == typeof(Material)) return new Material(Shader.Find("Standard"));
            return null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var k in loaded.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList()) loaded.Remove(k);
        }

        /// <summary>
        /// Unlike Unity, which unloads only assets that nothing references, this stub clears the
        /// whole cache, so a later Load builds a new instance even of an asset still in use.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { loaded.Clear(); return PlatformStandIn.Done(); }
    }
}
