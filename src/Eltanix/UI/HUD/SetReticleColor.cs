/*
 * Tints the aiming reticle each frame by the health fraction of the target that the camera's
 * FindGameObjectInReticle reports, evaluated on a gradient. The current alien's DamageFalloff is
 * refreshed on each Omnitrix alien change. It overrides the tint with the empty color when its
 * damage percentage is under 0.1. If there is no target or no health stat, the empty color is
 * used.
 */
using Eltanix.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Sets the color of a reticle to either a gradient depending on the current 
    /// health of the enemy in the reticle, or the <see cref="m_emptyReticleColor"/> variable 
    /// if no enemy is in the reticle
    /// </summary>
    public class SetReticleColor : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The gradient displayed when an enemy is within the reticle")]
        private Gradient m_enemyHealthGradient;
        [SerializeField]
        [Tooltip("The color displayed in the reticle when no enemy is within the reticle")]
        private Color m_emptyReticleColor;

        [Tooltip("Reference to the reticle image that will be tinted")]
        [SerializeField]
        private Image m_reticleImage;

        private DamageFalloff m_damageFalloff;
        private FindGameObjectInReticle m_findGameObjectInReticle;

        private void Start()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                m_findGameObjectInReticle = mainCamera.GetComponent<FindGameObjectInReticle>();

                var omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                if (omnitrix)
                {
                    // Passing the current alien as both arguments runs the handler once, so the
                    // falloff is set before any change event fires.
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
            // A null current alien keeps the previous DamageFalloff.
            if (current)
            {
                m_damageFalloff = current.GetComponent<DamageFalloff>();
            }
        }

        private void Update()
        {
            bool isEmpty = true;
            if (m_findGameObjectInReticle && m_findGameObjectInReticle.Target)
            {
                var enemyCharacterStats = m_findGameObjectInReticle.Target.GetComponent<CharacterStats>();
                Stat healthStat;
                if (enemyCharacterStats && enemyCharacterStats.GetStat("HEALTH", out healthStat))
                {
                    // Example: health 30 of a max of 120 gives 0.25, so the gradient color a
                    // quarter of the way along is shown.
                    m_reticleImage.color = m_enemyHealthGradient.Evaluate(healthStat.Value / healthStat.Max);
                    isEmpty = false;
                }
            }

            // Even with a target under the reticle, the color falls back to empty when the current
            // alien's damage percentage is below 0.1; the gradient color set above is then
            // overwritten in the same frame.
            if (m_damageFalloff && m_damageFalloff.DamagePercentage < 0.1f)
            {
                isEmpty = true;
            }

            if (isEmpty)
            {
                m_reticleImage.color = m_emptyReticleColor;
            }
        }
    }
}
