/*
 * Raises OnTakeHit when a single health change removes more than m_dmgReactionThreshold, by
 * listening to the Health stat's value changes from Start until OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(Health))]
    public class TakeHitAnimation : MonoBehaviour
    {
        [SerializeField] private UnityEvent m_onTakeHit;

        [SerializeField] private float m_dmgReactionThreshold = 1;
        private Health m_health;

        public UnityEvent OnTakeHit { get { return m_onTakeHit; } }

        private void Awake()
        {
            m_health = GetComponent<Health>();
        }

        private void Start()
        {
            m_health.Stat.OnValueChanged.AddListener(OnHealthChanged);
        }

        private void OnDestroy()
        {
            m_health.Stat.OnValueChanged.RemoveListener(OnHealthChanged);
        }

        private void OnHealthChanged(float newHealth, float oldHealth)
        {
            // Example: with a threshold of 1, a drop from 100 to 99 is damage 1 and does not fire,
            // while a drop to 95 does; healing gives negative damage and never fires.
            var damage = oldHealth - newHealth;

            if (damage > m_dmgReactionThreshold)
            {
                m_onTakeHit.Invoke();
            }
        }
    }
}
