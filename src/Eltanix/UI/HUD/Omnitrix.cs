/*
 * Mirrors the charge of the Gameplay.Omnitrix component on the main camera into a HUD meter. The
 * fill amount equals the charge, and the colour is sampled from a gradient at that same value.
 * Start draws the current charge once and then subscribes, and OnDestroy looks the component up
 * again to unsubscribe.
 */
using UnityEngine;
using UnityEngine.UI;
using Eltanix.Gameplay;

namespace Eltanix.UI.HUD
{
    public class Omnitrix : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The Image used as fill for the Omnitrix meter.")]
        private Image m_omnitrixMeterFill;

        [SerializeField]
        private Gradient m_omnitrixGradient;

        private void Start()
        {
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                // Fully qualified because this HUD class is also named Omnitrix.
                var omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                if (omnitrix)
                {
                    // Passing the current charge as both new and old value draws the meter before
                    // any change event arrives.
                    OnOmnitrixChanged(omnitrix.OmnitrixCharge, omnitrix.OmnitrixCharge);
                    omnitrix.OnOmnitrixChargeChanged.AddListener(OnOmnitrixChanged);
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
                    omnitrix.OnOmnitrixChargeChanged.RemoveListener(OnOmnitrixChanged);
                }
            }
        }

        /// <summary>
        /// Image.fillAmount and Gradient.Evaluate both clamp to 0..1, so a charge of 0.25 gives a
        /// quarter fill tinted at the gradient's 25% point.
        /// </summary>
        private void OnOmnitrixChanged(float newValue, float oldValue)
        {
            m_omnitrixMeterFill.color = m_omnitrixGradient.Evaluate(newValue);
            m_omnitrixMeterFill.fillAmount = newValue;
        }
    }
}
