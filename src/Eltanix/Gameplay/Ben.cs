/*
 * Watches Ben's own Health and dispatches a GAME_OVER_FAILURE event when it drops to zero, and
 * also exposes a trigger for the Omnitrix animation.
 */
using UnityEngine;

using Eltanix.Events;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Health))]
    public class Ben : MonoBehaviour
    {
        Animator m_animator;
        Health m_health;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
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

        private void OnHealthChanged(float newH, float oldH)
        {
            // Requiring a nonzero old value fires the event only on the transition into zero, not
            // again on later updates that stay at zero.
            if (Mathf.Approximately(0.0f, newH) && !Mathf.Approximately(0.0f, oldH))
            {
                Message msg = new Message(GameEvents.GAME_OVER_FAILURE);
                Globals.EventDispatcher.DispatchEvent(msg);
            }
        }

        public void PlayOmnitrixAnimation()
        {
            m_animator.SetTrigger("Omnitrix");
        }
    }
}
