/*
 * A component that stores an alien form type chosen in the editor and exposes it read-only through
 * Type.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Gameplay
{
    public class AlienFormInfo : MonoBehaviour
    {
        // Editor Fields
        [SerializeField]
        private AlienFormType m_type; 

        // Properties
        public AlienFormType Type { get { return m_type; } }
    }
}
