/*
 * Adds each status effect in the editor-set list to any object that has a StatusEffects component
 * when that object enters this object's trigger volume or hits its collider. Effects are added on
 * every entry, and nothing in this class removes them.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    // Applies status effects to GameObjects that have a collider touching the trigger volume
    public class ApplyStatusEffectOnCollision : MonoBehaviour
    {
        // Editor Fields
        [SerializeField]
        private BaseStatusEffect[] m_effectsToApply;

        /// <summary>
        /// Unity calls this only when one of the colliders involved is set as a trigger; objects
        /// without a StatusEffects component are skipped.
        /// </summary>
        private void OnTriggerEnter(Collider other) {
            StatusEffects otherEffects = other.gameObject.GetComponent<StatusEffects>();
            if(otherEffects) {
                for (int i = 0; i < m_effectsToApply.Length; i++) {
                    BaseStatusEffect effect = m_effectsToApply[i];
                    otherEffects.AddEffect(effect);
                }
            }
        }

        /// <summary>
        /// Called for solid collisions that are not triggers, and applies the same effects in the
        /// same way as the trigger path.
        /// </summary>
        private void OnCollisionEnter(Collision info) {
            StatusEffects otherEffects = info.gameObject.GetComponent<StatusEffects>();
            if(otherEffects) {
                for(int i = 0; i < m_effectsToApply.Length; i++) {
                    BaseStatusEffect effect = m_effectsToApply[i];
                    otherEffects.AddEffect(effect);
                }
            }
        }
    }
}
