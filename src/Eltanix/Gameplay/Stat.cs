using System;
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Stat - a serializable class containing 3 float values representing
    /// the current, minimum and maximum value of a stat. 
    /// </summary>
    /// <remarks>
    /// You must set the MinValue first. This is because the initial value will be capped by the minimum value.
    /// If you attempt to set the MinValue after setting the MaxValue then you may see an unusual error of
    /// the Value being set to the MaxValue, even though the MaxValue is lower than expected.
    /// </remarks>
    [Serializable]
    public class Stat
    {
        #region Inspector Variables

        /// <summary>
        /// The current value of the stat
        /// </summary>
        [SerializeField]
        private float m_floatValue;

        /// <summary>
        /// The minimum value of the stat
        /// </summary>
        [SerializeField]
        float m_floatMinValue;

        /// <summary>
        /// The maximum value of the stat
        /// </summary>
        [SerializeField]
        float m_floatMaxValue;

        #endregion

        #region Public Accessors

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        /// <value>The value of the stat.</value>
        public float Value
        {
            get { return m_floatValue; }
            set 
            {
                float oldValue = m_floatValue;
                m_floatValue = Mathf.Clamp(value, m_floatMinValue, m_floatMaxValue);
                float newValue = m_floatValue;
                m_onValueChanged.Invoke(newValue, oldValue);
            }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public float Min
        {
            get { return m_floatMinValue; }
            set 
            {
                float oldMin = m_floatMinValue;
                m_floatMinValue = value;
                float newMin = m_floatMinValue;
                m_onMinValueChanged.Invoke(newMin, oldMin);
            }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        public float Max
        {
            get { return m_floatMaxValue; }
            set
            {
                float oldMax = m_floatMaxValue;
                m_floatMaxValue = value;
                float newMax = m_floatMaxValue;
                m_onMaxValueChanged.Invoke(newMax, oldMax);
            }
        }

        /// <summary>
        /// Gets the event called when Value has been modified
        /// </summary>
        public StatEvent OnValueChanged
        {
            get { return m_onValueChanged; }
        }

        /// <summary>
        /// Gets the event called when MinValue has been modified
        /// </summary>
        public StatEvent OnMinValueChanged
        {
            get { return m_onMinValueChanged; }
        }

        /// <summary>
        /// Gets the event called when MaxValue has been modified
        /// </summary>
        public StatEvent OnMaxValueChanged
        {
            get { return m_onMaxValueChanged; }
        }

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Event called when the stat's value changes
        /// </summary>
        StatEvent m_onValueChanged = new StatEvent();

        /// <summary>
        /// Event called when the stat's minimum value changes
        /// </summary>
        StatEvent m_onMinValueChanged = new StatEvent();

        /// <summary>
        /// Event called when the stat's maximum value changes
        /// </summary>
        StatEvent m_onMaxValueChanged = new StatEvent();

        #endregion

        #region Unity Event Functions

        /// <summary>
        /// Implements the operator for bool (true if this object is not null).
        /// </summary>
        /// <param name="obj">The object.</param>
        public static implicit operator bool(Stat obj)
        {
            return !object.ReferenceEquals(obj, null);
        }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// UnityEvent that triggers when a stat has changed - contains previous stat value
        /// </summary>
        public class StatEvent : UnityEngine.Events.UnityEvent<float, float>
        {
        }

        #endregion
    }
}
