using UnityEngine;
using DarkTonic.CoreGameKit;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Sets the damage for a spawned projectile. Should be attached to the prefab being spawned.
    /// </summary>
    [RequireComponent(typeof(OnProjectileEnter))]
    [RequireComponent(typeof(CharacterStats))]
    public class SetProjectileDamage : MonoBehaviour
    {
        #region Member Variables

        /// <summary>
        /// Reference to the projectile's CharacterStats
        /// </summary>
        CharacterStats m_characterStats;

        /// <summary>
        /// Reference to the OnProjectileEnter component
        /// </summary>
        OnProjectileEnter m_onProjectileEnter;

        #endregion

        #region Unity Event Functions

        /// <summary>
        /// Initialize members
        /// </summary>
        private void Awake()
        {
            m_characterStats = GetComponent<CharacterStats>();
            m_onProjectileEnter = GetComponent<OnProjectileEnter>();
        }

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start()
        {
            // try to get the RangedAttack's RANGED_ATTACK_DAMAGE stat
            Stat damage;
            Stat multiplier;
            if(m_characterStats.GetStat("RANGED_ATTACK_DAMAGE", out damage) && m_characterStats.GetStat("DAMAGE_MULTIPLIER", out multiplier))
            {
                m_onProjectileEnter.Damage = damage.Value * multiplier.Value;
            }
        }

        #endregion
    }
}
