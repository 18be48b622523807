using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Pushes all enemies through map terrain
    /// </summary>
    public class PushTargets : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// Component containing the targeted GameObjects
        /// </summary>
        [SerializeField]
        FindObjectsInReticle m_findObjectsInReticle;

        /// <summary>
        /// The speed with which the target will be pushed
        /// </summary>
        [Tooltip("The speed with which the target will be pushed")]
        [SerializeField]
        float m_speed;

        #endregion

        #region Unity Event Functions
        // Update is called once per frame
        void Update()
        {
            // first, iterate through all the enemies around
            for (int idx = 0; idx < m_findObjectsInReticle.Length; ++idx)
            {
                // next, find their EnemyPositioning component
                var target = m_findObjectsInReticle[idx];
                var targetPositioning = target.GetComponent<EnemyPositioning>();
                if (targetPositioning)
                {
                    // we can now grab the current position and direction (by multiplying by speed)
                    var newPosition = target.transform.position + (transform.forward.normalized * (m_speed * Time.deltaTime));

                    // we got the new position, now we need to get the new parameters
                    float y, theta, phi;
                    EnemyPositioning.GetParametersFromPoint(newPosition, out y, out theta, out phi);

                    // set the position
                    targetPositioning.SetPositionFrom(targetPositioning.Height, theta, phi);
                }
            }
        }
        #endregion
    }

}
