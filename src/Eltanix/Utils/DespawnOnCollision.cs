/*
 * Returns this object to the PoolBoss pool as soon as it touches anything, by either a solid
 * collision or entering a trigger.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;

namespace Eltanix.Utils
{
    /// <summary>
    /// Despawn on collision.
    /// </summary>
    public class DespawnOnCollision : MonoBehaviour
    {
        private void OnCollisionEnter(Collision info)
        {
            PoolBoss.Despawn(this.transform);
        }

        /// <summary>
        /// Trigger contacts take the same path, so hitting a trigger volume also despawns the
        /// object.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            PoolBoss.Despawn(this.transform);
        }
    }
}
