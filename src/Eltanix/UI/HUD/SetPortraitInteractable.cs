/*
 * Keeps a character portrait button usable only while the player may switch to the alien in its
 * slot. Start subscribes to the Omnitrix found on the object tagged "MainCamera". Alien changes
 * and charge changes then feed ShouldBeInteractable, which requires three things: no cooldown is
 * running, the player is not already this alien, and a transformation can be afforded. Leaving
 * this alien starts a cooldown scaled by the health that form lost, and Update counts it down
 * before testing the button again.
 */
using Eltanix.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Sets the <see cref="Selectable.interactable"/> field to false
    /// if the player is currently transformed to the alien this
    /// component's <see cref="CharacterData"/> defines
    /// or if this alien is "on cooldown" (has not recovered health yet)
    /// </summary>
    [RequireComponent(typeof(Selectable))]
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
    [RequireComponent(typeof(CharacterSlotInfo))]
    public class SetPortraitInteractable : MonoBehaviour
    {
        /// <summary>
        /// Cooldown applied when this alien is left at zero health; healthier exits give
        /// proportionally shorter cooldowns, and a full-health exit gives none.
        /// </summary>
        [SerializeField]
        [Tooltip("The longest amount of time (in seconds) before this alien will become available")]
        private float m_maximumCooldownDuration;

        /// <summary>
        /// Set by OnAlienChanged and cleared by Update; while true, ShouldBeInteractable returns
        /// false.
        /// </summary>
        private bool m_isOnCooldown;
        private float m_elapsedTime;
        private float m_currentCooldownDuration;
        /// <summary>
        /// Stays null if no camera or Omnitrix is found; OnDestroy checks it before unsubscribing.
        /// </summary>
        private Gameplay.Omnitrix m_omnitrix;
        private Selectable m_selectable;
        private CharacterSlotInfo m_characterSlotInfo;
        private InstantiateOrGetCharacterData m_characterData;

        private void Awake()
        {
            m_isOnCooldown = false;
            m_elapsedTime = 0.0f;
            m_currentCooldownDuration = 0.0f;
            m_selectable = GetComponent<Selectable>();
            m_characterSlotInfo = GetComponent<CharacterSlotInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }

        private void Start()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                m_omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                if (m_omnitrix)
                {
                    // Calls OnAlienChanged when the BaseAlien is changed in the Omnitrix
                    m_omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
                    // A change in charge can change whether a transformation is affordable, so the
                    // button state is recomputed; the two values passed in are not used.
                    m_omnitrix.OnOmnitrixChargeChanged.AddListener(OnValueChanged);
                }
            }
            // Initialize the selectable
            m_selectable.interactable = ShouldBeInteractable();
        }

        private void OnDestroy()
        {
            if (m_omnitrix)
            {
                m_omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
                m_omnitrix.OnOmnitrixChargeChanged.RemoveListener(OnValueChanged);
            }
        }

        private void Update()
        {
            if (m_isOnCooldown)
            {
                // Time accumulates only while a cooldown is running.
                m_elapsedTime += Time.deltaTime;
                // Finished cooldown
                if (m_elapsedTime >= m_currentCooldownDuration)
                {
                    m_isOnCooldown = false;
                    // The button is tested again rather than simply enabled, because the player
                    // may have become this alien or run short of charge during the cooldown.
                    m_selectable.interactable = ShouldBeInteractable();
                }
            }
        }

        private void OnAlienChanged(GameObject current, GameObject previous)
        {
            // The form being left is inspected, so the cooldown starts when the player switches
            // away from this alien.
            var alienForm = previous.GetComponent<AlienFormInfo>();
            AlienFormType type;
            // Resolves the character in this portrait's slot to a form type; if that fails, the
            // event is ignored.
            if (SelectedAlienExtension.TryGetAlienFormType(m_characterData.Data.GetCharacterInSlot(m_characterSlotInfo.Slot), out type))
            {
                bool isTransformedToThisAlien = type == alienForm.Type;

                if (isTransformedToThisAlien)
                {
                    // Get the health of the previous alien form
                    var characterStats = previous.GetComponent<CharacterStats>();
                    Stat health;
                    if (characterStats.GetStat("HEALTH", out health))
                    {
                        // The percentage of health missing (e.g. 66% health --> 0.34)
                        var percentageOfHealthMissing = 1.0f - health.Value / health.Max;

                        m_selectable.interactable = false;
                        m_isOnCooldown = true;
                        m_elapsedTime = 0.0f;
                        // Example: health 45 of a max of 60 gives 0.25 missing; with a maximum of
                        // 8 seconds, the cooldown is 2 seconds. A full-health exit gives 0, which
                        // ends on the next Update.
                        m_currentCooldownDuration = percentageOfHealthMissing * m_maximumCooldownDuration;
                    }
                }
            }
        }

        private void OnValueChanged(float newValue, float oldValue)
        {
            m_selectable.interactable = ShouldBeInteractable();
        }

        /// <summary>
        /// Returns true if the player should be allowed to transform to this alien
        /// </summary>
        private bool ShouldBeInteractable()
        {

            AlienFormType type;
            // A slot that does not resolve to a form type is never interactable.
            if (SelectedAlienExtension.TryGetAlienFormType(m_characterData.Data.GetCharacterInSlot(m_characterSlotInfo.Slot), out type))
            {
                bool isNotOnCooldown = !m_isOnCooldown;
                bool isNotTransformedToThisAlien = m_omnitrix.CurrentAlienType != type;
                return isNotOnCooldown && isNotTransformedToThisAlien && m_omnitrix.CanAffordTransformation();
            }
            return false;
        }
    }
}
