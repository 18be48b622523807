using System;
using System.Collections.Generic;
using UnityEngine;

namespace Eltanix.Gameplay
{
    // Applies status effects to objects that are in the TargetView of an object
    public class ApplyStatusEffectsToObjects : MonoBehaviour
    {
        // Nested Classes
        private class RemoveStatusEffects : MonoBehaviour
        {
            public ApplyStatusEffectsToObjects ApplyStatusEffectsToObjects { get; set; }

            private void OnDisable()
            {
                if (ApplyStatusEffectsToObjects.m_activeObjects.Remove(gameObject))
                    ApplyStatusEffectsToObjects.RemoveEffects(gameObject);
                Destroy(this);
            }
        }

        // Editor Fields
        [Tooltip("The status effects that will be applied to GameObjects in this area")]
        [SerializeField]
        private EffectStruct[] m_effects;
        [SerializeField]
        private FindObjectsInReticle m_findObjectsInReticle;

        // Private vars
        private HashSet<GameObject> m_activeObjects;
        private HashSet<GameObject> m_lifetimeObjects;
        private HashSet<GameObject> m_candidatesForRemoval;

        /*
         * When the scene loads
         */ 
        private void Awake()
        {
            // Create the hashsets
            m_activeObjects = new HashSet<GameObject>();
            m_lifetimeObjects = new HashSet<GameObject>();
            m_candidatesForRemoval = new HashSet<GameObject>();
        }

        /*
         * When the script is disabled, remove effects from all active objects
         */ 
        private void OnDisable()
        {
            foreach (GameObject obj in m_activeObjects) {
                RemoveEffects(obj);
            }
            m_activeObjects.Clear();
        }

        /*
         * Watch out for GameObjects that are entering/exiting the view box
         */ 
        private void Update()
        {
            // Reset the candidates for removal
            m_candidatesForRemoval.Clear();

            // Grab a clone of all active objects. 
            // As we identify the objects that really are going to exit, we'll remove from this hashset
            // At the end of the frame, we'll take out any objects that might have been duplicates, meaning
            // that they just left, or were tagged redundantly
            foreach (GameObject obj in m_activeObjects) {
                m_candidatesForRemoval.Add(obj);
            }

            // Check for things that just entered the viewbox
            for (int i = 0; i < m_findObjectsInReticle.Length; i++) {
                GameObject obj = m_findObjectsInReticle[i];

                // Check for dupes: This hashset should always contain unique values
                if (m_activeObjects.Contains(obj)) {
                    // This was a candidate for removal, but it turned out to be valid after all
                    // Remove it from the duplicates
                    // Its still in the active objects hash though
                    m_candidatesForRemoval.Remove(obj);
                }
                else {
                    // This object just entered the viewbox
                    AddEffects(obj);
                    // Add a RemoveStatusEffects script which will remove the effects if the object is disabled
                    RemoveStatusEffects remScript = obj.AddComponent<RemoveStatusEffects>();
                    remScript.ApplyStatusEffectsToObjects = this;
                    m_activeObjects.Add(obj);
                    m_lifetimeObjects.Add(obj);
                }
            }

            // All the other objects were duplicates, so they are no longer in the lists of candidates
            foreach (GameObject obj in m_candidatesForRemoval) {
                // Check if this object is an active object. If it is, remove it and remove its effects, because it truly did exit
                if (m_activeObjects.Contains(obj)) {
                    RemoveEffects(obj);
                    m_activeObjects.Remove(obj);
                    foreach (RemoveStatusEffects remScript in obj.GetComponents<RemoveStatusEffects>()) {
                        if (remScript.ApplyStatusEffectsToObjects == this)
                            Destroy(remScript);
                    }
                }
            }
        }

        /*
         * Add the effects to a GameObject
         */ 
        private void AddEffects(GameObject obj)
        {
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
         * Removes the effects from a GameObject
         */ 
        private void RemoveEffects(GameObject obj)
        {
            StatusEffects statusEffect = obj.GetComponent<StatusEffects>();

            if (statusEffect) {
                for (int i = 0; i < m_effects.Length; i++) {
                    EffectStruct eStruct = m_effects[i];
                    if (eStruct.IsRemovedOnExit)
                        statusEffect.RemoveEffect(eStruct.Effect);
                }
            }
        }
    }
}
