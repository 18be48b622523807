/*
 * Drives the HUD health bar for whichever form the player currently has. Awake builds three
 * lookups from form type to bar objects: BEN uses its own backing, fill and boosted images, and
 * every other listed form shares the alien ones. Start finds the Omnitrix on the MainCamera-tagged
 * object, runs OnAlienChanged once for the current form and then subscribes. Each change moves the
 * health-stat listener from the previous form to the new one and shows the matching backing and
 * fill, which OnHealthChanged then scales by current over maximum health.
 */
using System.Collections.Generic;
using Eltanix.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Manages the health bar in the HUD.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class Health : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The image used as the backing for Ben's health bar.")]
        private GameObject m_benBacking;

        [SerializeField]
        [Tooltip("The image used as the backing for Ben's health bar.")]
        private GameObject m_benHealth;

        [Tooltip("The image used as the backing for Ben's health bar.")]
        [SerializeField]
        private GameObject m_benHealthBoosted;

        [Tooltip("The image used as the backing for each alien's health bar.")]
        [SerializeField]
        private GameObject m_alienBacking;

        [Tooltip("The image used as the fill for each alien's health bar.")]
        [SerializeField]
        private GameObject m_alienHealth;

        [Tooltip("The image used as the fill for each alien's health bar when boosted.")]
        [SerializeField]
        private GameObject m_alienHealthBoosted;

        /// <summary>
        /// Upper bound for Ben's fill amount; a full bar is drawn at this fraction of the image
        /// rather than at 1.
        /// </summary>
        [SerializeField]
        [Tooltip("The maximum 'Fill Amount' value to use for Ben.")]
        [Range(0f, 1f)]
        private float m_benMaxFill;

        /// <summary>
        /// Fill upper bound applied to every form other than BEN.
        /// </summary>
        [SerializeField]
        [Tooltip("The maximum 'Fill Amount' value to use for Ben.")]
        [Range(0f, 1f)]
        private float m_alienMaxFill;

        /// <summary>
        /// Maps alien types to their associated backing images.
        /// </summary>
        private Dictionary<AlienFormType, GameObject> m_backing;

        /// <summary>
        /// Maps alien types to their associated health images.
        /// </summary>
        private Dictionary<AlienFormType, GameObject> m_health;

        /// <summary>
        /// Maps alien types to their associated boosted health images.
        /// </summary>
        private Dictionary<AlienFormType, GameObject> m_healthBoosted;

        /// <summary>
        /// The GameObject of the current alien.
        /// </summary>
        private GameObject m_currentAlien;

        /// <summary>
        /// OnAlienChanged and OnHealthChanged index these maps directly, so any form the Omnitrix
        /// can report must be a key here, or the lookup throws KeyNotFoundException; shared alien
        /// objects appear under many keys, so hiding them through Values repeats harmlessly.
        /// </summary>
        private void Awake()
        {
            // Setup m_backing
            m_backing = new Dictionary<AlienFormType, GameObject>
            {
                { AlienFormType.BEN, m_benBacking },
                { AlienFormType.CANNONBOLT, m_alienBacking },
                { AlienFormType.DIAMONDHEAD, m_alienBacking },
                { AlienFormType.FOUR_ARMS, m_alienBacking },
                { AlienFormType.GREY_MATTER, m_alienBacking },
                { AlienFormType.HEATBLAST, m_alienBacking },
                { AlienFormType.OVERFLOW, m_alienBacking },
                { AlienFormType.SHOCK_ROCK, m_alienBacking },
                { AlienFormType.STINKFLY, m_alienBacking },
                { AlienFormType.WILDVINE, m_alienBacking },
                { AlienFormType.XLR8, m_alienBacking }
            };

            // Setup m_health
            m_health = new Dictionary<AlienFormType, GameObject>
            {
                { AlienFormType.BEN, m_benHealth },
                { AlienFormType.CANNONBOLT, m_alienHealth },
                { AlienFormType.DIAMONDHEAD, m_alienHealth },
                { AlienFormType.FOUR_ARMS, m_alienHealth },
                { AlienFormType.GREY_MATTER, m_alienHealth },
                { AlienFormType.HEATBLAST, m_alienHealth },
                { AlienFormType.OVERFLOW, m_alienHealth },
                { AlienFormType.SHOCK_ROCK, m_alienHealth },
                { AlienFormType.STINKFLY, m_alienHealth },
                { AlienFormType.WILDVINE, m_alienHealth },
                { AlienFormType.XLR8, m_alienHealth }
            };

            // Setup m_healthBoosted
            m_healthBoosted = new Dictionary<AlienFormType, GameObject>
            {
                { AlienFormType.BEN, m_benHealthBoosted },
                { AlienFormType.CANNONBOLT, m_alienHealthBoosted },
                { AlienFormType.DIAMONDHEAD, m_alienHealthBoosted },
                { AlienFormType.FOUR_ARMS, m_alienHealthBoosted },
                { AlienFormType.GREY_MATTER, m_alienHealthBoosted },
                { AlienFormType.HEATBLAST, m_alienHealthBoosted },
                { AlienFormType.OVERFLOW, m_alienHealthBoosted },
                { AlienFormType.SHOCK_ROCK, m_alienHealthBoosted },
                { AlienFormType.STINKFLY, m_alienHealthBoosted },
                { AlienFormType.WILDVINE, m_alienHealthBoosted },
                { AlienFormType.XLR8, m_alienHealthBoosted }
            };
        }

        private void Start()
        {
            // The Omnitrix is read from the object tagged MainCamera.
            GameObject player = GameObject.FindGameObjectWithTag("MainCamera");
            var omnitrix = player.GetComponent<Gameplay.Omnitrix>();

            // Run once before subscribing so the bar reflects the starting form; passing null as
            // the previous form skips the unsubscribe step.
            OnAlienChanged(omnitrix.CurrentAlienGameObject, null);
            omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
        }

        private void OnAlienChanged(GameObject current, GameObject previous)
        {
            // Unsubscribe from the old alien's health changes
            if (previous)
            {
                // The old form's listener must come off, or its later health changes would keep
                // rewriting the bar shown for the new form.
                var prevHealth = previous.GetComponent<Eltanix.Gameplay.Health>();
                prevHealth.Stat.OnValueChanged.RemoveListener(OnHealthChanged);
            }

            // Stored so OnHealthChanged knows which form's health maximum and type to use.
            m_currentAlien = current;

            // Subscribe to the new alien's health changes
            var health = current.GetComponent<Eltanix.Gameplay.Health>();
            health.Stat.OnValueChanged.AddListener(OnHealthChanged);

            // Setup the health bar UI
            var alienFormInfo = current.GetComponent<AlienFormInfo>();

            // Hide all
            foreach (var healthBar in m_backing.Values)
            {
                // Every bar, boosted ones included, is hidden first so only the current form's
                // backing and fill end up visible; the boosted images are not shown again here.
                healthBar.SetActive(false);
            }

            foreach (var healthBar in m_health.Values)
            {
                healthBar.SetActive(false);
            }

            foreach (var healthBar in m_healthBoosted.Values)
            {
                healthBar.SetActive(false);
            }

            // Set up the ones to show
            bool isCurrentAlienBen = alienFormInfo.Type == AlienFormType.BEN;
            // On a form change both images are set to the form's full fill range, not to its
            // current health; the fill is corrected only when the next health event arrives.
            float maxFill = isCurrentAlienBen ? m_benMaxFill : m_alienMaxFill;

            GameObject backingToShow = m_backing[alienFormInfo.Type];
            backingToShow.SetActive(true);
            var backingImage = backingToShow.GetComponent<Image>();
            backingImage.fillAmount = maxFill;

            GameObject healthToShow = m_health[alienFormInfo.Type];
            healthToShow.SetActive(true);
            var healthImage = healthToShow.GetComponent<Image>();
            healthImage.fillAmount = maxFill;
        }

        /// <summary>
        /// Values come from the current form's health stat event; oldValue is not used.
        /// </summary>
        private void OnHealthChanged(float newValue, float oldValue)
        {
            var health = m_currentAlien.GetComponent<Eltanix.Gameplay.Health>();
            var alienFormInfo = m_currentAlien.GetComponent<AlienFormInfo>();

            bool isCurrentAlienBen = alienFormInfo.Type == AlienFormType.BEN;
            float maxFill = isCurrentAlienBen ? m_benMaxFill : m_alienMaxFill;

            // Health fraction scaled into the form's fill range; e.g. 30 of a max of 60 with
            // maxFill 0.8 gives 0.5 × 0.8 = 0.4, and a Max of zero gives an infinite or NaN fill.
            float healthPercentage = (newValue / health.Stat.Max) * maxFill;

            // Only the fill image changes here; the backing keeps the value set in OnAlienChanged.
            GameObject healthObject = m_health[alienFormInfo.Type];
            var healthImage = healthObject.GetComponent<Image>();
            healthImage.fillAmount = healthPercentage;
        }
    }
}
