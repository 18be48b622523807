/*
 * Swaps the Image sprite to the special-ability icon of the form the player currently has. Awake
 * pairs the serialized form types with the sprites by index in a dictionary. Start applies the
 * current form and subscribes to the Omnitrix on the main camera, so each later alien change looks
 * up the new form's sprite.
 */
using Eltanix.Gameplay;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Sets the sprite of the attached <see cref="Image"/> component based on the current
    /// character the player has transformed to.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class SetSpecialAbilityIcon : MonoBehaviour
    {
        private Dictionary<AlienFormType, Sprite> m_characterToSprite;
        private Image m_specialAbilityIcon;

        /// <summary>
        /// Order matters: entry i here is paired with sprite i in m_specialAbilityIcons.
        /// </summary>
        [SerializeField]
        private AlienFormType[] m_characters = new AlienFormType[]
        {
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
        /// <summary>
        /// Twelve slots against eleven default forms; only the first eleven are used, because Awake
        /// stops at the shorter array.
        /// </summary>
        [SerializeField]
        private Sprite[] m_specialAbilityIcons = new Sprite[12];

        private void Awake()
        {
            m_characterToSprite = new Dictionary<AlienFormType, Sprite>();

            // Example: 11 forms and 12 sprites give minSize 11, so the last sprite is ignored.
            // Dictionary.Add throws if a form is listed twice within that range.
            int minSize = Mathf.Min(m_characters.Length, m_specialAbilityIcons.Length);
            for (int i = 0; i < minSize; ++i)
            {
                var character = m_characters[i];
                var sprite = m_specialAbilityIcons[i];
                m_characterToSprite.Add(character, sprite);
            }
            m_specialAbilityIcon = GetComponent<Image>();
        }

        private void Start()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                var omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                if (omnitrix)
                {
                    // Runs the handler once with the current alien, so the icon is correct before
                    // any change event fires.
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
            var alienFormInfo = current.GetComponent<AlienFormInfo>();
            if (alienFormInfo)
            {
                // The indexer throws for a form type with no pair, so every form the player can
                // take must appear in m_characters within the paired range.
                m_specialAbilityIcon.sprite = m_characterToSprite[alienFormInfo.Type];
            }
        }
    }
}
