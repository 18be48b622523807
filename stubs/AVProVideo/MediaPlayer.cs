// Stand-in for AVPro Video's MediaPlayer: opens a local file, "plays" it by the loop's Time and raises its events; nothing is decoded.
// The events' error argument is the int value of src's ErrorCode (0 None, 100 LoadFailed): that enum lives in src, which stubs cannot reference.
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public interface IMediaControl
    {
        bool IsPlaying();
        void Play();
        void Pause();
        void Stop();
        void Rewind();
        float GetCurrentTimeMs();
    }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, int>
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, Closing, Error }
    }

    public class MediaPlayer : MonoBehaviour, IMediaControl
    {
        public enum FileLocation { AbsolutePathOrURL, RelativeToStreamingAssetsFolder, RelativeToPersistentDataFolder }

        public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
        public string m_VideoPath;
        public MediaPlayerEvent m_events = new MediaPlayerEvent();

        public MediaPlayerEvent Events => m_events;
        public IMediaControl Control => this;
        public string OpenedPath { get; private set; }

        bool _open, _playing, _started;
        float _timeMs;

        void Update()
        {
            if (_playing) _timeMs += Time.deltaTime * 1000f;
        }

        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            CloseVideo();
            m_VideoLocation = location;
            m_VideoPath = path;
            string full = location == FileLocation.RelativeToStreamingAssetsFolder ? Path.Combine(Application.streamingAssetsPath, path)
                : location == FileLocation.RelativeToPersistentDataFolder ? Path.Combine(Application.persistentDataPath, path) : path;
            if (string.IsNullOrEmpty(path) || !File.Exists(full))
            {
                m_events.Invoke(this, MediaPlayerEvent.EventType.Error, 100);
                return false;
            }
            _open = true;
            OpenedPath = full;
            m_events.Invoke(this, MediaPlayerEvent.EventType.MetaDataReady, 0);
            m_events.Invoke(this, MediaPlayerEvent.EventType.ReadyToPlay, 0);
            if (autoPlay) Play();
            return true;
        }

        public void CloseVideo()
        {
            if (!_open) return;
            m_events.Invoke(this, MediaPlayerEvent.EventType.Closing, 0);
            _open = _playing = _started = false;
            _timeMs = 0f;
            OpenedPath = null;
        }

        public void Play()
        {
            if (!_open || _playing) return;
            _playing = true;
            if (_started) return;
            _started = true;
            m_events.Invoke(this, MediaPlayerEvent.EventType.Started, 0);
            m_events.Invoke(this, MediaPlayerEvent.EventType.FirstFrameReady, 0);
        }

        public void Pause() { _playing = false; }
        public void Stop() { _playing = false; }
        public void Rewind() { _timeMs = 0f; }
        public bool IsPlaying() => _playing;
        public float GetCurrentTimeMs() => _timeMs;
    }
}
