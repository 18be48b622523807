// Stand-in for UnityEngine's audio (AudioSource, AudioClip, AudioListener, AudioSettings, Microphone): plays and stops are recorded; nothing is heard.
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
            // In this stub, the reader callback fills the whole buffer once at creation and the
            // stream flag is ignored; Unity calls the callback in chunks, and calls it again
            // during playback for a streamed clip.
            if (pcmreadercallback != null) pcmreadercallback(c.m_Data);
            return c;
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data.Length == 0) return false;
            for (int i = 0; i < data.Length; i++) data[i] = m_Data[(offsetSamples * channels + i) % m_Data.Length];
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

        protected internal override void OnStandInEnable() { if (playOnAwake && clip != null) Play(); }
        protected internal override void OnStandInDisable() { Stop(); }

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        void Record(AudioClip c, float scale, bool oneShot, float delay) =>
            StandInPlays.Add(new StandInPlayCall { clip = c, volumeScale = scale, oneShot = oneShot, delay = delay, position = transform.position, time = Time.time });

        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            Record(clip, 1f, false, delay);
            // The end time ignores pitch, so a clip at pitch 2 still counts as playing for its
            // full length here, whereas Unity would finish it in half that time.
            playEnd = Time.time + delay + (clip != null ? clip.length : 0f);
        }
        // Playing from Play until the clip's length has passed or Stop.
        float playEnd;
        public bool isPlaying => Time.time < playEnd;
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale)
        {
            Record(c, volumeScale, true, 0f);
        }
        // Stand-in record: how often the source was stopped (by Stop or by being disabled).
        [field: NonSerialized] public int StandInStops { get; private set; }
        public void Stop() { StandInStops++; playEnd = 0f; }
    }

    public class AudioListener : Behaviour
    {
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
    }
}
