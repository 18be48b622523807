 /*
  * Drives the reticle Animator's "IsEnemyInReticle" bool each frame from components on the object
  * tagged MainCamera. A target finder there turns it on only with a target. The current alien's
  * DamageFalloff, tracked through the Omnitrix alien-change event, can force it off. Start hooks
  * the event and loads the first falloff, and OnDestroy unhooks it.
  */
 using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Update reticle picture based on what is in focus
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class ManageReticleAnimator : MonoBehaviour
    {
        private Animator m_animator;
        private Eltanix.Gameplay.DamageFalloff m_damageFalloff;

        private Eltanix.Gameplay.FindGameObjectInReticle m_findGameObjectInReticle;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();   
        }

        private void Start()
        {
            GameObject playerCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
            if (playerCameraGO)
            {
                m_findGameObjectInReticle = playerCameraGO.GetComponent<Eltanix.Gameplay.FindGameObjectInReticle>();

                // Update if we are changing aliens
                Eltanix.Gameplay.Omnitrix omni = playerCameraGO.GetComponent<Eltanix.Gameplay.Omnitrix>();
                if (omni)
                {
                    // Passing the current alien as both arguments loads its falloff now, before
                    // any later alien change raises the event.
                    OnAlienChanged(omni.CurrentAlienGameObject, omni.CurrentAlienGameObject);
                    omni.OnAlienChanged.AddListener(OnAlienChanged);
                }
            }
        }

        private void OnDestroy()
        {
            GameObject playerCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
            if (playerCameraGO)
            {
                Eltanix.Gameplay.Omnitrix omni = playerCameraGO.GetComponent<Eltanix.Gameplay.Omnitrix>();
                if (omni)
                {
                    omni.OnAlienChanged.RemoveListener(OnAlienChanged);
                }
            }
        }

        void OnAlienChanged(GameObject current, GameObject previous)
        {
            // A null alien leaves the previous falloff in place.
            if (current)
            {
                m_damageFalloff = current.GetComponent<Eltanix.Gameplay.DamageFalloff>();
            }
        }

        private void Update()
        {            
            bool isEnemyInReticle = m_animator.GetBool("IsEnemyInReticle");
            // Starts false, so a frame with no target clears the bool.
            bool alterIsEnemyInReticle = false;
            if (m_findGameObjectInReticle && m_findGameObjectInReticle.Target)
            {
                alterIsEnemyInReticle = true;
            }

            // Runs after the target check, so it overrides it: with a target and DamagePercentage
            // 0.05, the result is false.
            if (m_damageFalloff && m_damageFalloff.DamagePercentage < 0.1f)
            {
                alterIsEnemyInReticle = false;
            }

            // Don't update if this game object isn't active
            if (gameObject.activeInHierarchy)
            {
                // SetBool is called only when the computed value differs from the animator's.
                bool updatedState = !(isEnemyInReticle == alterIsEnemyInReticle);

                // Update animation bool if it needs updating
                if (updatedState)
                {
                    m_animator.SetBool("IsEnemyInReticle", alterIsEnemyInReticle);
                }
            }
        }
    }
}
