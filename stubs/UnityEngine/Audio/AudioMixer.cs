// Stand-in for UnityEngine.Audio's AudioMixer, AudioMixerGroup and AudioMixerSnapshot: exposed floats stored.
using System;
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public AudioMixer()
        {
            StandInGroups.Add(new AudioMixerGroup { name = "Master", audioMixer = this });
            StandInSnapshots.Add(new AudioMixerSnapshot { name = "Snapshot", audioMixer = this });
        }

        // Stand-in settings: the groups and snapshots the mixer asset would hold ("Master" and "Snapshot" by default).
        public List<AudioMixerGroup> StandInGroups { get; } = new List<AudioMixerGroup>();
        public List<AudioMixerSnapshot> StandInSnapshots { get; } = new List<AudioMixerSnapshot>();
        // Stand-in setting: the exposed parameter names; when empty every name is accepted.
        public HashSet<string> StandInExposedParameters { get; } = new HashSet<string>();

        bool Exposed(string name) => !string.IsNullOrEmpty(name) && (StandInExposedParameters.Count == 0 || StandInExposedParameters.Contains(name));
        public bool SetFloat(string name, float value) { if (!Exposed(name)) return false; m_Floats[name] = value; return true; }
        public bool GetFloat(string name, out float value)
        {
            if (!Exposed(name)) { value = 0f; return false; }
            m_Floats.TryGetValue(name, out value);
            return true;
        }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }
}
