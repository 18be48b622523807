// Stand-in for the Wwise sound engine's Unity API: nothing is heard; events, RTPCs and switches are recorded, end-of-event callbacks come on the next loop frame.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Calls only fill public static records: event names with their objects, RTPCs by name, and switch
/// states by group with the game object ignored, unlike Wwise, which keeps switches per object;
/// end-of-event callbacks queue until the next TweenUpdate, and capture writes an empty WAV.
/// </summary>
public enum AkCallbackType { AK_EndOfEvent = 0x0001 }

public class AkEventCallbackMsg { }

public static class AkCallbackManager
{
    public delegate void EventCallback(object in_cookie, AkCallbackType in_type, object in_info);

    public class AkEventCallbackInfo { }
}

public static class AkSoundEngine
{
    public static readonly List<KeyValuePair<string, GameObject>> StandInPostedEvents = new List<KeyValuePair<string, GameObject>>();
    public static readonly Dictionary<string, float> StandInRTPCValues = new Dictionary<string, float>();
    public static readonly Dictionary<string, string> StandInSwitches = new Dictionary<string, string>();
    public static bool StandInSuspended;
    public static int StandInRenderCount;

    static uint _nextPlayingId = 1;
    static string _capturePath;
    static readonly List<System.Action> _pending = new List<System.Action>();

    static AkSoundEngine() { StandIn.EngineLoop.Resetting += _pending.Clear; }

    public static uint PostEvent(string eventName, GameObject gameObject) => PostEvent(eventName, gameObject, 0u, null, null);

    public static uint PostEvent(string eventName, GameObject gameObject, uint flags, AkCallbackManager.EventCallback callback, object cookie)
    {
        uint id = _nextPlayingId++;
        StandInPostedEvents.Add(new KeyValuePair<string, GameObject>(eventName, gameObject));
        if (callback != null && (flags & (uint)AkCallbackType.AK_EndOfEvent) != 0)
        {
            _pending.Add(() => callback(cookie, AkCallbackType.AK_EndOfEvent, new AkCallbackManager.AkEventCallbackInfo()));
            StandIn.EngineLoop.TweenUpdate -= Deliver;
            StandIn.EngineLoop.TweenUpdate += Deliver;
        }
        return id;
    }

    static void Deliver()
    {
        var calls = _pending.ToArray();
        _pending.Clear();
        foreach (var c in calls) c();
    }

    public static void SetRTPCValue(string name, float value) { StandInRTPCValues[name] = value; }

    public static void SetSwitch(string group, string state, GameObject gameObject) { StandInSwitches[group] = state; }

    public static void Suspend() { StandInSuspended = true; }

    public static void WakeupFromSuspend() { StandInSuspended = false; }

    public static void RenderAudio() { StandInRenderCount++; }

    public static void StartOutputCapture(string fileName)
    {
        _capturePath = Path.IsPathRooted(fileName) ? fileName : Path.Combine(Application.persistentDataPath, fileName);
    }

    public static void StopOutputCapture()
    {
        if (_capturePath == null) return;
        Directory.CreateDirectory(Path.GetDirectoryName(_capturePath));
        File.WriteAllBytes(_capturePath, SavWav.EncodeWav(new float[0], 2, 48000));
        _capturePath = null;
    }
}
