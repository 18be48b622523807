// Stand-in for UnityEngine's audio (AudioSource, AudioClip, AudioListener, AudioSettings, Microphone): plays are recorded and timed by the clock; nothing is heard.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{

    public class AudioClip : Object
    {
        float[] m_Data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public delegate void PCMReaderCallback(float[] data);
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => Create(name, lengthSamples, channels, frequency, stream, null);
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback)
        {
            if (lengthSamples <= 0 || channels <= 0 || frequency <= 0) throw new ArgumentException("AudioClip.Create: length, channels and frequency must be positive");
            var c = new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };
            if (pcmreadercallback != null) pcmreadercallback(c.m_Data);
            return c;
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data.Length == 0) return false;
            for (int i = 0; i < data.Length; i++) data[i] = m_Data[(offsetSamples * channels + i) % m_Data.Length];
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data.Length == 0) return false;
            for (int i = 0; i < data.Length; i++) m_Data[(offsetSamples * channels + i) % m_Data.Length] = data[i];
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public struct StandInPlayCall
        {
            public AudioClip clip; public float volumeScale; public bool oneShot; public float delay; public Vector3 position; public float time;
        }
        // Stand-in record: every Play/PlayOneShot/PlayDelayed call on this source.
        [field: NonSerialized] public List<StandInPlayCall> StandInPlays { get; } = new List<StandInPlayCall>();
        // Stand-in record: every AudioSource.PlayClipAtPoint call.
        public static readonly List<StandInPlayCall> StandInPlaysAtPoint = new List<StandInPlayCall>();

        [NonSerialized] bool m_Playing, m_Paused;
        [NonSerialized] float m_Start, m_PausedAt, m_OneShotEnd = float.NegativeInfinity;

        protected internal override void OnStandInEnable() { if (playOnAwake && clip != null) Play(); }
        protected internal override void OnStandInDisable() { Stop(); }

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        static float Now => Time.unscaledTime;
        float Elapsed => ((m_Paused ? m_PausedAt : Now) - m_Start) * Math.Abs(pitch);
        public bool isPlaying
        {
            get
            {
                if (m_Playing && !m_Paused && clip != null && (loop || Elapsed < clip.length)) return true;
                return Now < m_OneShotEnd;
            }
        }
        public float time
        {
            get { if (!m_Playing || clip == null || clip.length <= 0f) return 0f; float e = Math.Max(0f, Elapsed); return loop ? e % clip.length : Math.Min(e, clip.length); }
            set { m_Start = (m_Paused ? m_PausedAt : Now) - value / Math.Max(1e-6f, Math.Abs(pitch)); }
        }

        void Record(AudioClip c, float scale, bool oneShot, float delay) =>
            StandInPlays.Add(new StandInPlayCall { clip = c, volumeScale = scale, oneShot = oneShot, delay = delay, position = transform.position, time = Time.time });

        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            Record(clip, 1f, false, delay);
            if (clip == null) return;
            m_Playing = true; m_Paused = false; m_Start = Now + delay;
        }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale)
        {
            Record(c, volumeScale, true, 0f);
            if (c != null) m_OneShotEnd = Math.Max(m_OneShotEnd, Now + c.length / Math.Max(1e-6f, Math.Abs(pitch)));
        }
        public void Stop() { m_Playing = false; m_Paused = false; m_OneShotEnd = float.NegativeInfinity; }
        public void Pause() { if (m_Playing && !m_Paused) { m_Paused = true; m_PausedAt = Now; } }
        public void UnPause() { if (m_Paused) { m_Start += Now - m_PausedAt; m_Paused = false; } }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            StandInPlaysAtPoint.Add(new StandInPlayCall { clip = clip, volumeScale = volume, position = position, time = Time.time });
            if (clip == null) return;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var s = go.AddComponent<AudioSource>();
            s.clip = clip; s.volume = volume; s.spatialBlend = 1f; s.Play();
            Object.Destroy(go, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public static class AudioSettings
    {
        public static int outputSampleRate { get; set; } = 48000;
    }

    public static class Microphone
    {
        // Stand-in setting: the microphones this machine has (none by default); recording gives silence.
        public static readonly List<string> StandInDevices = new List<string>();
        static readonly HashSet<string> s_Recording = new HashSet<string>();

        public static string[] devices => StandInDevices.ToArray();
        static string Resolve(string d) => string.IsNullOrEmpty(d) ? (StandInDevices.Count > 0 ? StandInDevices[0] : null) : StandInDevices.Contains(d) ? d : null;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            string d = Resolve(deviceName);
            if (d == null) { Debug.LogError("Microphone.Start: no microphone device found"); return null; }
            var c = AudioClip.Create("Microphone", Math.Max(1, lengthSec * frequency), 1, frequency, false);
            s_Recording.Add(d);
            return c;
        }
        public static void End(string deviceName) { string d = Resolve(deviceName); if (d != null) s_Recording.Remove(d); }
        public static bool IsRecording(string deviceName) { string d = Resolve(deviceName); return d != null && s_Recording.Contains(d); }
    }
}
