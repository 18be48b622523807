/*
 * Editor asset that adds an AlienFormType to the inherited kill count. Its Make override builds an
 * EnemiesDefeatedAsAlienTrigger instead of the plain counter.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    [CreateAssetMenu(fileName = "Enemies Defeated As Alien Trigger", menuName = "Ben 10/Triggers/Enemies Defeated As Alien")]
    public class EnemiesDefeatedAsAlienAsset : EnemiesDefeatedAsset
    {
        [SerializeField]
        [Tooltip("The alien that must be used to satisfy this trigger")]
        private Gameplay.AlienFormType m_alien;

        public Gameplay.AlienFormType Alien
        {
            get { return m_alien; }
        }

        /// <summary>
        /// Replaces the base asset's Make, so the alien form is passed on.
        /// </summary>
        public override BaseTrigger Make()
        {
            return new EnemiesDefeatedAsAlienTrigger(this);
        }
    }
}
