/*
 * A serializable wave entry: the scene loaded additively for the wave, and the trigger asset whose
 * condition ends it.
 */
using Eltanix.Triggers;
using System;
using UnityEngine;

namespace Eltanix.Waves
{
    [System.Serializable]
    public class FiniteWave
    {
        [SerializeField] 
        [Tooltip("The condition that determines when this wave is complete")]
        private BaseTriggerAsset m_condition;

        /// <summary>
        /// Passed to SceneManager for both loading and unloading the wave.
        /// </summary>
        [Tooltip("The scene that is loaded for this wave")]
        [SerializeField] 
        private string m_scene;

        #region Public Properties
        public BaseTriggerAsset Condition
        {
            get
            {
                return m_condition;
            }
        }

        public string Scene
        {
            get
            {
                return m_scene;
            }
        }
        #endregion
    }
}
