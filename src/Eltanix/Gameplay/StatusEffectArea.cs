/*
 * Applies a configured set of status effects to objects that stay inside this trigger, and removes
 * the flagged ones when those objects leave. OnTriggerStay adds effects once per entry. It also
 * tags each object with a hidden RemoveStatusEffects component that points back here, so disabling
 * the object strips the effects and drops it from the active set. Two sets are kept:
 * m_activeObjects holds objects currently inside, and m_lifetimeObjects holds every object seen
 * since the last Cleanup. The second set decides whether an entry applies all effects or only
 * those marked IsAppliedOnReentry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Eltanix.Gameplay
{
    [RequireComponent(typeof(Rigidbody))]
    public class StatusEffectArea : MonoBehaviour
    {
        [Tooltip("The status effects that will be applied to GameObjects in this area")]
        [SerializeField] private EffectStruct[] m_effects;

        /// <summary>
        /// Objects currently inside that already have the effects; membership stops OnTriggerStay
        /// from reapplying them on every physics step.
        /// </summary>
        private HashSet<GameObject> m_activeObjects;
        /// <summary>
        /// Every object that has entered since the last Cleanup; it does not shrink on exit, only
        /// in Cleanup.
        /// </summary>
        private HashSet<GameObject> m_lifetimeObjects;

        private void Awake()
        {
            m_activeObjects = new HashSet<GameObject>();
            m_lifetimeObjects = new HashSet<GameObject>();
        }

        /// <summary>
        /// Strips removable effects from all objects still inside and empties both sets, so after
        /// the area is enabled again, every object counts as a first entry.
        /// </summary>
        private void Cleanup()
        {
            foreach (var activeObject in m_activeObjects)
            {
                this.RemoveEffects(activeObject);
            }

            m_activeObjects.Clear();
            m_lifetimeObjects.Clear();
        }

        private void OnDisable()
        {
            Cleanup();
        }

        private void OnTriggerStay(Collider info)
        {
            if (!m_activeObjects.Contains(info.gameObject))
            {
                this.AddEffects(info.gameObject);
                // Looks for a marker already bound to this area, so an object that re-enters, or
                // stands in several areas, gets one marker per area rather than a new one on each
                // entry.
                var comp = info.gameObject.GetComponents<RemoveStatusEffects>().FirstOrDefault(c => c.StatusEffectArea == this);
                if (!comp)
                {
                    comp = info.gameObject.AddComponent<RemoveStatusEffects>();
                    comp.StatusEffectArea = this;
                }

                m_activeObjects.Add(info.gameObject);
                m_lifetimeObjects.Add(info.gameObject);
            }
        }

        private void OnTriggerExit(Collider info)
        {
            RemoveEffects(info.gameObject);
            m_activeObjects.Remove(info.gameObject);
        }

        private void AddEffects(GameObject obj)
        {
            // Example: an object leaves and comes back, so reentry is true; an effect with
            // IsAppliedOnReentry false is skipped and one with it true is added again. Objects
            // without a StatusEffects component are ignored.
            var reentry = m_lifetimeObjects.Contains(obj);
            var statusEffects = obj.GetComponent<StatusEffects>();

            if (statusEffects)
            {
                for (int i = 0; i < m_effects.Length; ++i)
                {
                    var effectRef = m_effects[i];
                    var shouldApply = (reentry && effectRef.IsAppliedOnReentry) || !reentry;

                    if (shouldApply) statusEffects.AddEffect(effectRef.Effect);
                }
            }
        }

        private void RemoveEffects(GameObject obj)
        {
            var statusEffects = obj.GetComponent<StatusEffects>();

            if (statusEffects)
            {
                for (int i = 0; i < m_effects.Length; ++i)
                {
                    var effectRef = m_effects[i];
                    // Only effects flagged IsRemovedOnExit are removed; the rest keep running
                    // until they expire.
                    if (effectRef.IsRemovedOnExit) statusEffects.RemoveEffect(effectRef.Effect);
                }
            }
        }

        /// <summary>
        /// Lives on the affected object. As a nested class it can reach the area's private
        /// RemoveEffects and active set, so disabling the object undoes this area's effects and
        /// lets OnTriggerStay apply them again, as a re-entry, when the object is next inside.
        /// </summary>
        private class RemoveStatusEffects : MonoBehaviour
        {
            public StatusEffectArea StatusEffectArea { get; set; }

            private void Cleanup()
            {
                StatusEffectArea.RemoveEffects(gameObject);
                StatusEffectArea.m_activeObjects.Remove(gameObject);
            }

            private void OnDisable()
            {
                Cleanup();
            }
        }
    }
}
