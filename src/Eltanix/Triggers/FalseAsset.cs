/*
 * Editor asset whose Make returns a new FalseTrigger, which is never satisfied.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "False Trigger", menuName = "Ben 10/Triggers/False Trigger")]
    public class FalseAsset : BaseTriggerAsset
    {
        public override BaseTrigger Make()
        {
            return new FalseTrigger();
        }
    }
}
