using System;
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Gameplay
{
    // Applys a status effect to the object the player is targeting.
    // This is based off the FindGameObjectInReticle script
    [AddComponentMenu("Ben 10/Status Effects/ApplyStatusEffectsToTarget")]
    public class ApplyStatusEffectsToTarget : MonoBehaviour
    {
        // Nested Classes
        private class RemoveStatusEffects : MonoBehaviour
        {
            public ApplyStatusEffectsToTarget ApplyStatusEffectsToTarget { get; set; }

            private void OnDisable()
            {
                ApplyStatusEffectsToTarget.RemoveEffects(gameObject);
                ApplyStatusEffectsToTarget.m_activeObjects.Remove(gameObject);
                Destroy(this);
            }
        }

        // Editor Fields
        [SerializeField]
        [Tooltip("The status effects that will be applied to GameObjects in this area")]
        private EffectStruct[] m_effects;
        [Tooltip("Reference to the player's FindGameObjectInReticle script")]
        [SerializeField]
        private FindGameObjectInReticle m_findGameObjectInReticle;

        // Private vars
        private HashSet<GameObject> m_activeObjects;
        private HashSet<GameObject> m_lifetimeObjects;

        /*
         * When the scene loads
         */
        private void Awake()
        {
            // Initialize the hashsets
            m_activeObjects = new HashSet<GameObject>();
            m_lifetimeObjects = new HashSet<GameObject>();
        }

        /*
         * When the script is enabled, add a listener and check for any initial target
         */
        private void OnEnable()
        {
            OnTargetChanged(m_findGameObjectInReticle.Target, m_findGameObjectInReticle.Target);
            m_findGameObjectInReticle.OnTargetChanged.AddListener(OnTargetChanged);
        }

        /*
         * When the script is disabled, remove the listener and clear out the objects
         */ 
        private void OnDisable()
        {
            m_findGameObjectInReticle.OnTargetChanged.RemoveListener(OnTargetChanged);
            foreach(GameObject obj in m_activeObjects) {
                RemoveEffects(obj);
            }
            m_activeObjects.Clear();
        }

        /*
         * Applies the Status Effect to the new target and removes from the old target
         */
        private void OnTargetChanged(GameObject current, GameObject previous)
        {
            // Check if previous is valid and active. If so, remove effects from it
            if (previous && m_activeObjects.Contains(previous)) {
                RemoveEffects(previous);
                m_activeObjects.Remove(previous);
                foreach (RemoveStatusEffects oldScript in previous.GetComponents<RemoveStatusEffects>()) {
                    if (oldScript.ApplyStatusEffectsToTarget == this)
                        Destroy(oldScript);
                }
            }

            // Check if current is null, which would indicate no target
            // Also, return if the target is already active
            if (!current || m_activeObjects.Contains(current))
                return;

            // Add effects to the new target
            AddEffects(current);
            RemoveStatusEffects remScript = current.AddComponent<RemoveStatusEffects>();
            remScript.ApplyStatusEffectsToTarget = this;
            m_activeObjects.Add(current);
            m_lifetimeObjects.Add(current);
        }

        /*
         * Adds the status effects to the game object
         */ 
        private void AddEffects(GameObject obj) {
            bool isReentry = m_lifetimeObjects.Contains(obj);
            StatusEffects statusEffect = obj.GetComponent<StatusEffects>();

            if (statusEffect) {
                for (int i = 0; i < m_effects.Length; i++) {
                    EffectStruct eStruct = m_effects[i];
                    bool addEffectOnFirstEntry = isReentry && eStruct.IsAppliedOnReentry || !isReentry;
                    if (addEffectOnFirstEntry)
                        statusEffect.AddEffect(eStruct.Effect);
                }
            }
        }

        /*
         * Removes the status effects from the game object
         */
        private void RemoveEffects(GameObject obj) {
            StatusEffects statusEffect = obj.GetComponent<StatusEffects>();

            if (statusEffect) {
                for (int i = 0; i < m_effects.Length; i++) {
                    EffectStruct eStruct = m_effects[i];
                    if(eStruct.IsRemovedOnExit)
                        statusEffect.RemoveEffect(eStruct.Effect);
                }
            }
        }
    }
}
