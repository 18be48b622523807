using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Defines a projectile's target to allow for multiple targetable points on a Transform
    /// </summary>
    public class ProjectileTarget : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// The Transform to target with projectiles
        /// </summary>
        [Tooltip("The Transform to target with projectiles")]
        [SerializeField]
        Transform m_target;

        #endregion
        #region Public Accessors

        public Transform Target
        {
            get
            {
                return m_target;
            }
        }

        #endregion
    }
}
