using System;
using UnityEngine;

namespace Eltanix.Gameplay
{
    // The Analyzed status effect is used to change the damage dealt against the target
    // Using the analyzed status effect, the Grey Matter character can deal multiplied
    // damage, while the damage reported will be based on what it should be.
    [Serializable]
    [CreateAssetMenu(fileName = "AnalzyedEffect", menuName = "Ben 10/Status Effects/Analzyed Effect")]
    public class AnalyzedStatusEffect : BaseStatusEffect
    {
        #region IStatusEffect interface

        public override IStatusEffect Make()
        {
            return new ApplyAnalyzedStatusEffect(this);
        }

        #endregion

        #region Nested Classes

        // Inner class for operating on a game object
        private class ApplyAnalyzedStatusEffect : IStatusEffect
        {
            // Private vars
            private AnalyzedStatusEffect m_asset;
            private AnalyzeEffect m_effect;

            public ApplyAnalyzedStatusEffect(AnalyzedStatusEffect asset)
            {
                m_asset = asset;
                m_effect = new AnalyzeEffect();
            }

            public BaseStatusEffect Asset
            {
                get { return m_asset; }
            }

            public void OnAdded(GameObject target)
            {
                Health targetHealth = target.GetComponent<Health>();
                if(targetHealth) {
                    targetHealth.AddEffect(m_effect);
                }
            }

            public void OnUpdated(GameObject target)
            {
                // Nothing here
            }

            public void OnRemoved(GameObject target)
            {
                Health targetHealth = target.GetComponent<Health>();
                if (targetHealth) {
                    targetHealth.RemoveEffect(m_effect);
                }
            }
        }
        #endregion
    }
}
