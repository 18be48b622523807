/*
 * Moves the object along its own forward axis every frame at a set speed, by writing the transform
 * directly instead of driving the required Rigidbody.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Move forward.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class MoveForward : MonoBehaviour
    {
        //////////////////////////
        /// Inspector Variables
        //////////////////////////

        [Tooltip("The speed the fireball will move at")]
        [SerializeField]
        private float m_speed = 0;

        ///////////////////
        /// Unity Functions
        ///////////////////
        void Update()
        {
            // Speed is in units per second because it is scaled by frame time; for example, 5 at
            // 60 fps moves about 0.083 units per frame.
            this.transform.position += this.transform.forward * m_speed * Time.deltaTime;
        }
    }
}
