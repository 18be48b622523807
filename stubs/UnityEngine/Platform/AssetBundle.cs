// Stand-in for UnityEngine's AssetBundle, AssetBundleRequest, AssetBundleManifest and Caching.
// Stand-in bundle file format (our own): UTF-8 text, one entry per line; blank lines and lines starting with '#' are skipped.
// An entry ending in ".unity" is a scene path (GetAllScenePaths); any other entry is an asset name. The asset named
// "AssetBundleManifest" loads as an AssetBundleManifest; other assets load as a TextAsset holding their name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AssetBundleManifest : Object { }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        string[] scenes = new string[0], assets = new string[0];
        bool unloaded;

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null || binary.Length == 0) return null;
            var lines = Encoding.UTF8.GetString(binary).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
            return new AssetBundle { scenes = lines.Where(IsScene).ToArray(), assets = lines.Where(l => !IsScene(l)).ToArray() };
        }
        static bool IsScene(string entry) => entry.EndsWith(".unity", StringComparison.OrdinalIgnoreCase);

        public string[] GetAllScenePaths() => unloaded ? new string[0] : (string[])scenes.Clone();

        public Object LoadAsset(string name)
        {
            if (unloaded || !assets.Contains(name)) return null;
            if (name == "AssetBundleManifest") return new AssetBundleManifest { name = name };
            return new TextAsset(name) { name = name };
        }
        public AssetBundleRequest LoadAssetAsync(string name) => Done(LoadAsset(name) is Object a && a != null ? new[] { a } : new Object[0]);
        public Object[] LoadAllAssets() => unloaded ? new Object[0] : assets.Select(LoadAsset).ToArray();
        public AssetBundleRequest LoadAllAssetsAsync() => Done(LoadAllAssets());

        static AssetBundleRequest Done(Object[] all)
        {
            var r = new AssetBundleRequest { asset = all.FirstOrDefault() };
            r.Complete();
            return r;
        }

        public void Unload(bool unloadAllLoadedObjects) { unloaded = true; }
    }

    public static class Caching
    {
        static readonly HashSet<(string, uint)> cached = new HashSet<(string, uint)>();
        internal static void StandInMarkCached(string url, uint version) { lock (cached) cached.Add((url, version)); }
        public static bool IsVersionCached(string url, int version) { lock (cached) return cached.Contains((url, (uint)version)); }
    }
}
