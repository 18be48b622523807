using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.UI.LocationSelect
{
    /// <summary>
    /// Rotates a transform's orientation from one orientation to another smoothly
    /// over a specified amount of time, via spherical interpolation
    /// </summary>
    public class RotateToTarget : MonoBehaviour
    {
        /// <summary>
        /// The duration of the interpolation (in seconds)
        /// </summary>
        private float m_duration;
        /// <summary>
        /// A value between 0 and m_duration. Indicates how much time has elapsed between the initial and final
        /// rotations. The value m_elapsed / m_duration is used for interpolation. 
        /// </summary>
        private float m_elapsedTime;
        private Quaternion m_initialOrientation;
        private Quaternion m_finalOrientation;

        public UnityEvent OnRotationComplete
        {
            get;
            private set;
        }

        private void Awake()
        {
            OnRotationComplete = new UnityEvent();
            m_duration = 0.0f;
            m_elapsedTime = 0.0f;
            m_initialOrientation = Quaternion.identity;
            m_finalOrientation = Quaternion.identity;
            enabled = false;
        }

        private void Update()
        {
            var t = m_elapsedTime / m_duration;
            transform.rotation = Quaternion.Slerp(m_initialOrientation, m_finalOrientation, t);
            if (m_elapsedTime >= m_duration)
            {
                enabled = false;
                OnRotationComplete.Invoke();
            }
            m_elapsedTime = m_elapsedTime + Time.deltaTime;
        }

        /// <summary>
        /// Sets the initial and final orientations for this transform, and sets the
        /// interpolation happening 
        /// </summary>
        public void Rotate(Quaternion from, Quaternion to, float inSeconds)
        {
            m_initialOrientation = from;
            m_finalOrientation = to;

            m_duration = inSeconds;
            m_elapsedTime = 0.0f;

            enabled = true;
        }
    }
}
