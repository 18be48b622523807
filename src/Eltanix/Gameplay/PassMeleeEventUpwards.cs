using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Passes "OnEnemyMelee" animation events upwards to the parents, looking for an EnemyMelee script
    /// </summary>
    public class PassMeleeEventUpwards : MonoBehaviour
    {
        #region Event Functions

        /// <summary>
        /// Event to trigger on an melee by passing the event up
        /// through the parents until an EnemyMelee component is found
        /// </summary>
        void OnEnemyMelee()
        {
            EnemyMelee melee = GetComponentInParent<EnemyMelee>();
            if (melee)
            {
                melee.OnEnemyMelee();
            }
        }

        #endregion
    }
}
