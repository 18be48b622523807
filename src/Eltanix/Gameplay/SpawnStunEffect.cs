using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Spawns the Stun Area of Effect prefab
    /// </summary>
    [RequireComponent(typeof(CharacterStats))]
    public class SpawnStunEffect : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// A reference to the spawnable prefab
        /// </summary>
        [Tooltip("Reference to the prefab for the status effect area")]
        [SerializeField]
        Transform m_stunAOEPrefab;

        /// <summary>
        /// Reference to the Player's Stun ability
        /// </summary>
        [Tooltip("Reference to character's stunning/tangling/crystallizing effect")]
        [SerializeField]
        StunnedEffect m_stunnedEffect;

        #endregion

        #region Member Variables

        /// <summary>
        /// A reference to the Player's CharacterStats component
        /// </summary>
        CharacterStats m_characterStats;

        #endregion

        #region Unity Event Functions

        /// <summary>
        /// Initializes this instance
        /// </summary>
        private void Awake()
        {
            m_characterStats = GetComponent<CharacterStats>();
        }
        #endregion
        #region Event Functions
        /// <summary>
        /// Event function when the attack animation triggers an AOE spawn
        /// </summary>
        void OnSpawnAOE()
        {
            m_stunnedEffect.SetDurationFromStats(m_characterStats);
            PoolBoss.Spawn(m_stunAOEPrefab, transform.position, transform.rotation, transform);
        }
        #endregion
    }
}
