/*
 * Asset whose Make returns a new TrueTrigger, which is always satisfied.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "True Trigger", menuName = "Ben 10/Triggers/True Trigger")]
    public class TrueAsset : BaseTriggerAsset
    {
        public override BaseTrigger Make()
        {
            return new TrueTrigger();
        }
    }
}
