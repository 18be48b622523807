/*
 * Shows the portrait of the alien form that is currently active on the main camera's
 * Gameplay.Omnitrix. Awake pairs the serialized form and portrait arrays by index into a lookup
 * and stops at the shorter array. Start draws the current form once and subscribes to
 * OnAlienChanged, and OnDestroy unsubscribes. A form with no AlienFormInfo or no mapped sprite
 * leaves the previous portrait showing.
 */
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Gameplay;
using System.Collections.Generic;

namespace Eltanix.UI.HUD
{
    [RequireComponent(typeof(Image))]
    public class SelectedAlien : MonoBehaviour
    {
        private Dictionary<AlienFormType, Sprite> m_spriteDict;
        private Image m_portait;

        /// <summary>
        /// Must match m_characterPortraits index by index; these 11 entries line up with the
        /// 11-slot default portrait array.
        /// </summary>
        [SerializeField]
        private AlienFormType[] m_characters = new AlienFormType[] {
            AlienFormType.BEN,
            AlienFormType.CANNONBOLT,
            AlienFormType.DIAMONDHEAD,
            AlienFormType.FOUR_ARMS,
            AlienFormType.GREY_MATTER,
            AlienFormType.HEATBLAST,
            AlienFormType.OVERFLOW,
            AlienFormType.SHOCK_ROCK,
            AlienFormType.STINKFLY,
            AlienFormType.WILDVINE,
            AlienFormType.XLR8
        };

        [SerializeField]
        private Sprite[] m_characterPortraits = new Sprite[11];

        private void Awake()
        {
            m_spriteDict = new Dictionary<AlienFormType, Sprite>();
            // Extra entries in the longer array are ignored.
            int count = Mathf.Min(m_characters.Length, m_characterPortraits.Length);
            for (int i = 0; i < count; ++i)
            {
                AlienFormType key = m_characters[i];
                Sprite value = m_characterPortraits[i];
                // Dictionary.Add throws on a repeated form type, so every entry in m_characters
                // must be unique.
                m_spriteDict.Add(key, value);
            }

            m_portait = GetComponent<Image>();
        }

        void Start()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                var omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                if (omnitrix)
                {
                    // Passing the current alien as both arguments sets the portrait before any
                    // change event arrives.
                    OnAlienChanged(omnitrix.CurrentAlienGameObject, omnitrix.CurrentAlienGameObject);
                    omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
                }
            }
        }

        private void OnDestroy()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                var omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                if (omnitrix)
                {
                    omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
                }
            }
        }

        private void OnAlienChanged(GameObject current, GameObject previous)
        {
            // current must not be null, because GetComponent is called on it directly.
            var alienInfo = current.GetComponent<AlienFormInfo>();
            Sprite sprite;
            if (alienInfo && m_spriteDict.TryGetValue(alienInfo.Type, out sprite))
            {
                m_portait.sprite = sprite;
            }
        }
    }
}
