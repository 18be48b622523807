/*
 * Editor asset with no settings. Make returns a new DefeatEnemiesInWaveTrigger on each call, so
 * each trigger keeps its own wave flag.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Defeat Enemies In Wave", menuName = "Ben 10/Triggers/Defeat Enemies In Wave")]
    public class DefeatEnemiesInWaveAsset : BaseTriggerAsset
    {
        public override BaseTrigger Make()
        {
            return new DefeatEnemiesInWaveTrigger(this);
        }
    }
}
