/*
 * Builds a lookup from goal type to sprite when the asset is enabled, pairing Globals.GoalTypes
 * and the serialized icon array position by position, and answers queries through TryGetIcon.
 */
using System.Collections.Generic;
using Eltanix.XML;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// A mapping from XML goal types to the sprites to use in the UI.
    /// </summary>
    [CreateAssetMenu(fileName = "Goal Icon Collection", menuName = "Ben 10/Goal Icon Collection")]
    public class GoalIconCollection : ScriptableObject
    {
        private Dictionary<GoalType, Sprite> m_goalTypeToSprite;

        [Tooltip("Array of icons to use for each goal")]
        [SerializeField]
        private Sprite[] m_goalIcons = new Sprite[] { };

        private void OnEnable()
        {
            m_goalTypeToSprite = new Dictionary<GoalType, Sprite>();

            // Only the shorter of the two arrays is walked, so extra icons or extra goal types
            // stay unmapped; e.g. 5 types and 3 icons map only the first 3 types.
            int iterationCount = Mathf.Min(Globals.GoalTypes.Length,
                                           m_goalIcons.Length);

            for (int i = 0; i < iterationCount; i++)
            {
                GoalType type = Globals.GoalTypes[i];
                Sprite icon = m_goalIcons[i];

                // Empty icon slots are skipped, so TryGetIcon returns false for that type; a type
                // repeated in Globals.GoalTypes with icons at both positions makes Add throw.
                if (icon)
                {
                    m_goalTypeToSprite.Add(type, icon);
                }
            }
        }

        public bool TryGetIcon(GoalType type, out Sprite sprite)
        {
            return m_goalTypeToSprite.TryGetValue(type, out sprite);
        }
    }
}
