// Stand-in for the iVidCapPro iOS recorder plug-in: nothing is encoded; a session writes an empty video file under persistentDataPath and raises its callbacks.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// BeginRecordingSession refuses while a session is open, or for an empty name or a non-positive
/// size or rate; either End call then reports frames as elapsed Time.time times the rate, rounded
/// down, and a Library disposition also lists the .mov name in StandInPhotoAlbum.
/// </summary>
public class iVidCapProVideo : MonoBehaviour { }

public class iVidCapProAudio : MonoBehaviour
{
    public bool muteSceneAudio;
}

public class iVidCapPro : MonoBehaviour
{
    public enum CaptureAudio { NoAudio, RealtimeMix }
    public enum CaptureFramerateLock { NoFramerateLock, Lock }
    public enum SessionStatusCode { Success, Failed }
    public enum VideoDisposition { Documents, Library }
    public delegate void SessionCompleteDelegate();

    public iVidCapProVideo[] videoCameras;
    public iVidCapProAudio saveAudio;
    public bool debug;
    SessionCompleteDelegate _sessionComplete;
    string _sessionName;
    int _frameRate;
    bool _recording;
    float _startTime;

    public void SetDebug(bool on) { debug = on; }

    public void RegisterSessionCompleteDelegate(SessionCompleteDelegate del) { _sessionComplete += del; }

    public SessionStatusCode BeginRecordingSession(string name, int width, int height, int frameRate, CaptureAudio audio, CaptureFramerateLock framerateLock)
    {
        if (_recording || string.IsNullOrEmpty(name) || width <= 0 || height <= 0 || frameRate <= 0) return SessionStatusCode.Failed;
        _sessionName = name;
        _frameRate = frameRate;
        _startTime = Time.time;
        _recording = true;
        return SessionStatusCode.Success;
    }

    public SessionStatusCode EndRecordingSession(VideoDisposition disposition, out int framesRecorded) =>
        EndRecordingSessionWithAudioFiles(disposition, null, null, out framesRecorded);

    public SessionStatusCode EndRecordingSessionWithAudioFiles(VideoDisposition disposition, string audioFile1, string audioFile2, out int framesRecorded)
    {
        framesRecorded = 0;
        if (!_recording) return SessionStatusCode.Failed;
        _recording = false;
        framesRecorded = Mathf.FloorToInt((Time.time - _startTime) * _frameRate);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, _sessionName + ".mov"), new byte[0]);
        if (disposition == VideoDisposition.Library) iVidCapProEdit.StandInPhotoAlbum.Add(_sessionName + ".mov");
        _sessionComplete?.Invoke();
        return SessionStatusCode.Success;
    }
}

public class iVidCapProEdit : MonoBehaviour
{
    public enum ActionCode { SaveVideoToLibrary }
    public enum StatusCode { Success, Failure }
    public delegate void NotificationDelegate(ActionCode actionCode, StatusCode statusCode);

    public static readonly List<string> StandInPhotoAlbum = new List<string>();
    public bool debug;

    NotificationDelegate _notify;

    public void SetDebug(bool on) { debug = on; }
    public void RegisterNotificationDelegate(NotificationDelegate del) { _notify += del; }
    public void UnregisterNotificationDelegate(NotificationDelegate del) { _notify -= del; }

    public bool CopyVideoFileToPhotoAlbum(string filePath)
    {
        bool ok = File.Exists(filePath);
        if (ok) StandInPhotoAlbum.Add(filePath);
        _notify?.Invoke(ActionCode.SaveVideoToLibrary, ok ? StatusCode.Success : StatusCode.Failure);
        return ok;
    }
}
