/*
 * Drives the Animator's "AutoAttack" bool from targeting and damage components found on the camera
 * tagged MainCamera. Each frame, Update works out whether attacking should be on. It acts only
 * when that differs from the animator's current bool, asking Attack to start or cancel and
 * flipping the bool only when that call returns true. Start wires the references and subscribes to
 * alien changes, OnDestroy unsubscribes, and losing focus or pausing cancels through the same
 * path.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    [UnityEngine.RequireComponent(typeof(Animator))]
    public class AutoAttack : MonoBehaviour
    {
        private Attack m_attack;
        private Omnitrix m_omnitrix;
        /// <summary>
        /// Taken from the current alien object on each alien change; if the new alien is null, the
        /// previous value is kept.
        /// </summary>
        private DamageFalloff m_damageFalloff;
        private FindGameObjectInReticle m_enemyInReticle;
        private Animator m_animator;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();        

        }

        // Start is called before the first frame update
        void Start()
        {
            GameObject parent = GameObject.FindGameObjectWithTag("MainCamera");
            if (parent)
            {
                m_attack = parent.GetComponent<Attack>();
                m_omnitrix = parent.GetComponent<Omnitrix>();
                m_enemyInReticle = parent.GetComponent<FindGameObjectInReticle>();
                if (m_omnitrix)
                {
                    // Passing the current alien as both arguments sets m_damageFalloff before any
                    // change event fires.
                    OnAlienChanged(m_omnitrix.CurrentAlienGameObject, m_omnitrix.CurrentAlienGameObject);
                    m_omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
                }
            }
        }

        void OnDestroy()
        {
            if(m_omnitrix)
            {
                m_omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
            }
        }

        void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                if(m_attack.TryToCancelAttack())
                {
                    m_animator.SetBool("AutoAttack", false);
                }
            }
        }

        void OnApplicationPause(bool isPaused)
        {
            if (isPaused)
            {
                if (m_attack.TryToCancelAttack())
                {
                    m_animator.SetBool("AutoAttack", false);
                }
            }
        }

        /// <summary>
        /// Matches the event's (current, previous) signature; previous is not used.
        /// </summary>
        void OnAlienChanged(GameObject current, GameObject previous)
        {
            if (current)
            {
                m_damageFalloff = current.GetComponent<DamageFalloff>();
            }
        }

        // Update is called once per frame
        void Update()
        {
            // The animator bool is the stored on/off state, so comparing against it means Attack
            // is called only on transitions, not every frame.
            bool oldValue = m_animator.GetBool("AutoAttack");
            bool newValue = oldValue;

            if (m_enemyInReticle && m_enemyInReticle.Target)
            {
                Health health = m_enemyInReticle.Target.GetComponent<Health>();
                if (health)
                {
                    // A target whose Stat.Value is 0 or below counts as dead, so a value of 0
                    // turns attacking off.
                    if (health.Stat.Value > 0)
                    {
                        newValue = true;
                    }
                    else
                    {
                        newValue = false;
                    }
                }
                else
                {
                    newValue = false;
                }
            }
            else
            {
                newValue = false;
            }

            // Stop auto attacking when the actual damage is less than 10 percent.
            if (m_damageFalloff && m_damageFalloff.DamagePercentage < 0.1f)
            {
                newValue = false;
            }
            bool changed = (oldValue != newValue);
            if (changed)
            {
                if (newValue)
                {
                    // If TryToAttack returns false the bool stays false, so the next frame sees
                    // the same mismatch and tries again.
                    if (m_attack.TryToAttack())
                    {
                        m_animator.SetBool("AutoAttack", true);
                    }
                }
                else
                {
                    if (m_attack.TryToCancelAttack())
                    {
                        m_animator.SetBool("AutoAttack", false);
                    }
                }
            }
        }
    }
}
