/*
 * Tints a minimap image by the target's remaining health fraction, sampled from a gradient. Start
 * gets the "HEALTH" stat from the target's CharacterStats, paints once and subscribes to its
 * changes. OnDestroy gets the stat again to unsubscribe. Target must be set before Start, as
 * Minimap does right after Instantiate.
 */
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Gameplay;

namespace Eltanix.UI.HUD
{
    public class SetMinimapColor : MonoBehaviour
    {
        [Tooltip("Color gradient used to tint the minimap elements")]
        [SerializeField]
        private Gradient m_enemyHealthGradient;

        [Tooltip("The Image that will be tinted based on the GameObject's available health")]
        [SerializeField]
        private Image m_minimapImage;

        private Stat m_health;

        public GameObject Target { get; set; }

        private void Start()
        {
            // With no Target, or no HEALTH stat, nothing subscribes and the image keeps its
            // colour.
            if (Target)
            {
                var characterStats = Target.GetComponent<CharacterStats>();
                if (characterStats && characterStats.GetStat("HEALTH", out m_health))
                {
                    OnValueChanged(m_health.Value, m_health.Value);
                    m_health.OnValueChanged.AddListener(OnValueChanged);
                }
            }
        }

        private void OnDestroy()
        {
            if (Target)
            {
                var characterStats = Target.GetComponent<CharacterStats>();
                if (characterStats && characterStats.GetStat("HEALTH", out m_health))
                {
                    m_health.OnValueChanged.RemoveListener(OnValueChanged);
                }
            }
        }

        private void OnValueChanged(float newValue, float oldValue)
        {
            if (m_health)
            {
                // Uses the stat's Value and Max rather than the event arguments; e.g. 30 of 120
                // health samples the gradient at 0.25.
                m_minimapImage.color = m_enemyHealthGradient.Evaluate(m_health.Value / m_health.Max);
            }
        }
    }
}
