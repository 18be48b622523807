using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Pushes the targeted enemy through map terrain
    /// </summary>
    public class PushTarget : MonoBehaviour
    {
        #region Inspector Variables

        /// <summary>
        /// Component containing the targeted GameObject
        /// </summary>
        [Tooltip("Reference to the player's FindGameObjectInReticle component")]
        [SerializeField]
        FindGameObjectInReticle m_findGameObjectInReticle;

        /// <summary>
        /// The speed with which the target will be pushed
        /// </summary>
        [SerializeField]
        [Tooltip("The speed with which the target will be pushed")]
        float m_speed;

        #endregion
        #region Member Variables

        /// <summary>
        /// The current target
        /// </summary>
        GameObject m_target;

        #endregion
        #region Unity Event Functions

        /// <summary>
        /// Use this for initialization
        /// </summary>
        void Start()
        {
            // initialize the target
            OnTargetChanged(m_findGameObjectInReticle.Target, m_findGameObjectInReticle.Target);

            // when the target changes, update our current target
            m_findGameObjectInReticle.OnTargetChanged.AddListener(OnTargetChanged);
        }

        /// <summary>
        /// Called when this instance is being destroyed
        /// </summary>
        void OnDestroy()
        {
            m_findGameObjectInReticle.OnTargetChanged.RemoveListener(OnTargetChanged);
        }

        #endregion
        #region Event Functions

        /// <summary>
        /// Callback for when the targeted GameObject changes
        /// </summary>
        /// <param name="current">The current GameObject.</param>
        /// <param name="previous">The previous (old) GameObject.</param>
        void OnTargetChanged(GameObject current, GameObject previous)
        {
            // assign the current target
            m_target = current;
        }

        #endregion
        #region Unity Event Functions
        // Update is called once per frame
        void Update()
        {
            // first, make sure we have a valid target
            if(m_target)
            {
                // next, find their EnemyPositioning component
                var targetPositioning = m_target.GetComponent<EnemyPositioning>();
                if(targetPositioning)
                {
                    // we can now grab the current position and direction (by multiplying by speed)
                    var newPosition = m_target.transform.position + (transform.forward.normalized * (m_speed * Time.deltaTime));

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
