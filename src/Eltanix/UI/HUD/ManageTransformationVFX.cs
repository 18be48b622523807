/*
 * Plays a transformation effect whenever the player's Omnitrix reports a form change. Awake caches
 * the Animator and the child particle systems. Start subscribes to OnAlienChanged on the Omnitrix
 * of the MainCamera-tagged object, and OnDestroy looks it up again to unsubscribe; both steps are
 * skipped if it is absent.
 */
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Manages the visual effects that appear when a new alien form is assumed.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class ManageTransformationVFX : MonoBehaviour
    {
        private Animator m_animator;

        private ParticleSystem[] m_particleSystems;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            // Collected once, so particle systems added later are not played; this overload also
            // leaves out children that are inactive at Awake.
            m_particleSystems = GetComponentsInChildren<ParticleSystem>();
        }

        private void Start()
        {
            GameObject player = GameObject.FindGameObjectWithTag("MainCamera");

            if (player)
            {
                Gameplay.Omnitrix omnitrix = player.GetComponent<Gameplay.Omnitrix>();

                if (omnitrix)
                {
                    omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
                }
            }
        }

        private void OnDestroy()
        {
            GameObject player = GameObject.FindGameObjectWithTag("MainCamera");

            if (player)
            {
                Gameplay.Omnitrix omnitrix = player.GetComponent<Gameplay.Omnitrix>();

                if (omnitrix)
                {
                    omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
                }
            }
        }

        private void OnAlienChanged(GameObject current, GameObject previous)
        {
            // Both form arguments are ignored; every change restarts all cached particle systems
            // and fires the ShouldTransform trigger.
            for (int i = 0; i < m_particleSystems.Length; i++)
            {
                ParticleSystem particleSystem = m_particleSystems[i];
                particleSystem.Play();
            }

            m_animator.SetTrigger("ShouldTransform");
        }
    }
}
