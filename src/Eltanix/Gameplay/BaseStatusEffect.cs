using System;
using UnityEngine;
using Eltanix.Utils;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Class containing the information for creating an IStatus object.
    /// </summary>
    [Serializable]
    public abstract class BaseStatusEffect : ScriptableObject
    {
        [Tooltip("The Status that will be applied by this status effect")]
        [SerializeField] protected Status m_type;

        [Tooltip("Indicates if this status effect will be applied until removed")]
        [SerializeField] protected bool m_isPermanent;

        [Tooltip("Duration (in seconds) for which this effect will be applied")]
        [SerializeField] protected float m_duration;

        [Tooltip("Rate (in seconds) at which this effect will be applied")]
        [SerializeField] protected float m_tickRate;

        #region Properties
        public Status Type { get { return m_type; } }
        public bool IsPermanent { get { return m_isPermanent; } }
        public float Duration { get { return m_duration; } }
        public float TickRate { get { return m_tickRate; } }
        #endregion

        /// <summary>
        /// Returns a new status effect that is created based on the information contained in this scriptable object.
        /// </summary>
        public abstract IStatusEffect Make();
    }
}
