/*
 * Editor asset holding how many Omnitrix tokens must be collected. Make passes that number to a
 * new OmnitrixTokenTrigger, which counts only tokens gained after it is added.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Omnitrix Token Trigger", menuName = "Ben 10/Triggers/Omnitrix Token Trigger")]
    public class OmnitrixTokenAsset : BaseTriggerAsset
    {
        [SerializeField]
        [Tooltip("The number of Omnitrix tokens that must be collected to satisfy this trigger")]
        private int m_numOmnitrixTokens;

        public int NumOmnitrixTokens
        {
            get { return m_numOmnitrixTokens; }
        }

        public override BaseTrigger Make()
        {
            return new OmnitrixTokenTrigger(this);
        }
    }
}
