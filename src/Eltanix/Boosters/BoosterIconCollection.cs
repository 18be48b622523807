/*
 * ScriptableObject that pairs each BoosterType with a sprite by position. OnEnable builds a lookup
 * from Globals.BoosterTypes[i] to m_boosterIcons[i], and TryGetIcon reads from it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Boosters
{
    [CreateAssetMenu(fileName = "Booster Icon Collection", menuName = "Ben 10/Booster Icon Collection")]
    public class BoosterIconCollection : ScriptableObject
    {
        private Dictionary<BoosterType, Sprite> m_boosterTypeToIcon;

        [SerializeField] private Sprite[] m_boosterIcons = new Sprite[Globals.BoosterTypes.Length];


        private void OnEnable()
        {
            m_boosterTypeToIcon = new Dictionary<BoosterType, Sprite>();
            // Only as many entries as the shorter array are paired, so extra icons are ignored and
            // types past the last icon make TryGetIcon return false. A repeated type in
            // Globals.BoosterTypes would make Add throw.
            int min = Mathf.Min(Globals.BoosterTypes.Length, m_boosterIcons.Length);
            for (int i = 0; i < min; ++i)
            {
                BoosterType type = Globals.BoosterTypes[i];
                Sprite icon = m_boosterIcons[i];
                m_boosterTypeToIcon.Add(type, icon);
            }
        }


        public bool TryGetIcon(BoosterType ofType, out Sprite icon)
        {
            return m_boosterTypeToIcon.TryGetValue(ofType, out icon);
        }
    }
}
