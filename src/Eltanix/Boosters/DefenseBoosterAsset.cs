/*
 * Booster asset that adds a BlockEffect to a character's Health, and does nothing on objects
 * without Health.
 */
using System;
using UnityEngine;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    [CreateAssetMenu(fileName = "Defense Booster", menuName = "Ben 10/Boosters/Defense Booster")]
    public class DefenseBoosterAsset : BoosterAsset
    {
        [SerializeField, Range(0f, 1f), Tooltip("The percentage of damage this booster will permit a character to block")] 
        private float m_blockPercentage = 0f;


        public override void Apply(GameObject obj)
        {
            Health health = obj.GetComponent<Health>();
            if (health)
            {
                // The effect receives the complement of the block percentage, so 0.25 gives 0.75.
                // Each call to Apply adds another effect.
                var blockEffect = new BlockEffect(1f - m_blockPercentage);
                health.AddEffect(blockEffect);
            }
        }
    }
}
