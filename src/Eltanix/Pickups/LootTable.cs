/*
 * Holds weighted pickup entries and picks one of them at random.
 */
namespace Eltanix.Pickups
{
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "LootTable", menuName = "Ben 10/Loot Table")]
    public class LootTable : ScriptableObject
    {
        [SerializeField]
        private List<Pickup> m_entries;

        public Pickup SelectRandomPickup()
        {
            float selector = Random.value;

            for (int i = 0; i < m_entries.Count; ++i)
            {
                Pickup entry = m_entries[i];
                // Weights are subtracted in order until the roll reaches zero: with weights 0.2,
                // 0.5 and 0.3 and a roll of 0.6, the roll becomes 0.4 and then -0.1, so the second
                // entry is chosen. If the weights sum below the roll, a default Pickup is
                // returned.
                selector -= entry.Probability;

                if (selector <= 0f)
                {
                    return entry;
                }
            }

            return new Pickup();
        }
    }
}
