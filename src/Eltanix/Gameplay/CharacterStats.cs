/*
 * Stores named Stat objects in a dictionary. Unity cannot serialize a dictionary directly, so the
 * stats are mirrored into parallel key and value lists before serialization and the dictionary is
 * rebuilt from them afterwards. Lookups normalize the key with Format.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class CharacterStats : MonoBehaviour, ISerializationCallbackReceiver
    {
        [HideInInspector] [SerializeField] List<string> m_keys = new List<string>();
        [SerializeField] [HideInInspector] List<Stat> m_values = new List<Stat>();

        Dictionary<string, Stat> m_characterStats = new Dictionary<string, Stat>();

        /// <summary>
        /// Retrieves a stat denoted by a specific key.
        /// </summary>
        /// <param name="key">The key for the stat to retrieve</param>
        /// <param name="stat">The retrieved stat</param>
        /// <returns>Whether the stat was successfully retrieved.</returns>
        public bool GetStat(string key, out Stat stat)
        {
            // Returns false and the default Stat when the normalized key is absent.
            return m_characterStats.TryGetValue(Format(key), out stat);
        }

        public void OnBeforeSerialize()
        {
            m_keys.Clear();
            m_values.Clear();

            foreach (var kvp in m_characterStats)
            {
                m_keys.Add(Format(kvp.Key));
                m_values.Add(kvp.Value);
            }
        }

        public void OnAfterDeserialize()
        {
            m_characterStats.Clear();

            // Stops at the shorter list, so any entries without a partner are dropped.
            for (int i = 0; i != System.Math.Min(m_keys.Count, m_values.Count); i++)
            {
                string key   = m_keys[i];
                Stat   value = m_values[i];

                // Keys are stored as they were deserialized, without Format, and the first of any
                // duplicate key wins.
                if (!m_characterStats.ContainsKey(key))
                {
                    m_characterStats.Add(key, value);
                }
            }
        }

        public static string Format(string value)
        {
            // Order matters: " block duration" becomes " BLOCK DURATION", then "BLOCK DURATION",
            // then "BLOCK_DURATION".
            return value.ToUpper().Trim().Replace(" ", "_");
        }
    }
}
