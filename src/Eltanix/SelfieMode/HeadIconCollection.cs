/*
 * A ScriptableObject asset that maps each selfie head to a sprite. Whenever the asset is enabled,
 * the serialized icon array is paired by index with Globals.SelfieModeHeads into a dictionary,
 * which TryGetIcon then queries.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Eltanix.SelfieMode
{
    [CreateAssetMenu(fileName = "Head Icon Collection", menuName = "Ben 10/Head Icon Collection")]
    public class HeadIconCollection : ScriptableObject
    {
        [SerializeField]
        Sprite[] m_headIcons = new Sprite[Globals.SelfieModeHeads.Length];

        Dictionary<SelfieModeHeads, Sprite> m_headToIcon;

        void OnEnable()
        {
            m_headToIcon = new Dictionary<SelfieModeHeads, Sprite>();
            // Only the shorter length is paired: with 5 heads and 3 icons, only the first three
            // heads get icons and TryGetIcon returns false for the others.
            int count = Mathf.Min(Globals.SelfieModeHeads.Length, m_headIcons.Length);
            for (int i = 0; i < count; i++)
            {
                SelfieModeHeads head = Globals.SelfieModeHeads[i];
                Sprite icon = m_headIcons[i];
                m_headToIcon.Add(head, icon);
            }
        }

        public bool TryGetIcon(SelfieModeHeads ofType, out Sprite icon)
        {
            return m_headToIcon.TryGetValue(ofType, out icon);
        }
    }
}
