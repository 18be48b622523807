// Stand-in for AVPro Video's MediaPlayer: opens a local file and "plays" it; nothing is decoded.
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
    public class MediaPlayer : MonoBehaviour
    {
        public enum FileLocation { AbsolutePathOrURL, RelativeToStreamingAssetsFolder, RelativeToPersistentDataFolder }

        public MediaPlayer Control => this;
        public string OpenedPath { get; private set; }

        bool _playing;

        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            CloseVideo();
            string full = location == FileLocation.RelativeToStreamingAssetsFolder ? Path.Combine(Application.streamingAssetsPath, path)
                : location == FileLocation.RelativeToPersistentDataFolder ? Path.Combine(Application.persistentDataPath, path) : path;
            // A URL, or any path with no file behind it, gives false here, whereas AVPro Video
            // opens URLs given with AbsolutePathOrURL.
            if (string.IsNullOrEmpty(path) || !File.Exists(full)) return false;
            OpenedPath = full;
            if (autoPlay) Play();
            return true;
        }

        public void CloseVideo()
        {
            _playing = false;
            OpenedPath = null;
        }

        public void Play() { if (OpenedPath != null) _playing = true; }
        public void Stop() { _playing = false; }
        public bool IsPlaying() => _playing;
    }
}
