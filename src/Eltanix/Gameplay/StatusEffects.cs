/*
 * Tracks the timed status effects running on one GameObject, ticks each at its asset's TickRate,
 * and removes it when its remaining time runs out. AddEffect keys effects by the asset's instance
 * ID, so applying the same asset again extends the running entry instead of stacking a second one.
 * A per-Status count drives UpdateChildren, which shows descendants marked EnabledByStatus for a
 * type when its first effect arrives and hides them when its last one goes. Removals are queued in
 * m_toRemove and carried out at the end of Update, outside the loop over m_effects.
 */
using UnityEngine;
using UnityEngine.Assertions;
using System.Collections.Generic;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Per-application behaviour made by a status effect asset: OnAdded runs when it is first
    /// applied, OnUpdated once per elapsed TickRate, and OnRemoved when it expires, is removed, or
    /// its owner is disabled.
    /// </summary>
    public interface IStatusEffect
    {
        BaseStatusEffect Asset { get; }

        void OnAdded(GameObject target);
        void OnUpdated(GameObject target);
        void OnRemoved(GameObject target);
    }

    public class StatusEffects : MonoBehaviour
    {
        [Tooltip("This GameObject will only be affected by status effects of the specified types")]
        [SerializeField] private Status m_affectedBy = ~(Status)0;

        private List<int> m_toRemove;
        private Dictionary<Status, int> m_effectsOfType;
        private Dictionary<int, StatusEffectData> m_effects;

        private void Awake()
        {
            m_toRemove = new List<int>();
            m_effects = new Dictionary<int, StatusEffectData>();

            // Seeds a zero count for every Status value, so the indexer lookups in AddEffect and
            // Update always find their key.
            m_effectsOfType = new Dictionary<Status, int>(Globals.Statuses.Length);

            for (int i = 0; i < Globals.Statuses.Length; ++i)
            {
                var type = Globals.Statuses[i];
                m_effectsOfType.Add(type, 0);
            }
        }

        private void OnEnable()
        {
            // OnDisable has already called OnRemoved on every entry, so the entries are discarded
            // rather than resumed.
            m_toRemove.Clear();
            m_effects.Clear();
        }

        private void OnDisable()
        {
            foreach (var effect in m_effects.Values)
            {
                effect.Effect.OnRemoved(gameObject);
            }

            for (int i = 0; i < Globals.Statuses.Length; ++i)
            {
                var type = Globals.Statuses[i];
                m_effectsOfType[type] = 0;
                UpdateChildren(gameObject, type, false);
            }
        }

        /// <summary>
        /// Walks the whole descendant tree depth-first and toggles only objects whose
        /// EnabledByStatus matches the type; matches deeper down are reached even under a parent
        /// that does not match.
        /// </summary>
        private void UpdateChildren(GameObject target, Status type, bool isActive)
        {
            for (int i = 0; i < target.transform.childCount; ++i)
            {
                var child = target.transform.GetChild(i);
                var enabledByStatusEffect = child.GetComponent<EnabledByStatus>();

                if (enabledByStatusEffect && enabledByStatusEffect.Type == type) child.gameObject.SetActive(isActive);

                UpdateChildren(child.gameObject, type, isActive);
            }
        }

        private void Update()
        {
            foreach (var key in m_effects.Keys)
            {
                var data = m_effects[key];
                // Example: with TickRate 0.5, a 1.2 s frame gives two OnUpdated calls and leaves
                // 0.2 in Accumulator. Elapsed holds the time left and drops by 0.5 per call.
                data.Accumulator += Time.deltaTime;

                while (data.Accumulator >= data.Effect.Asset.TickRate)
                {
                    data.Effect.OnUpdated(gameObject);
                    data.Accumulator -= data.Effect.Asset.TickRate;
                    data.Elapsed -= data.Effect.Asset.TickRate;

                    // With Duration 3 and TickRate 1, Elapsed goes 2, 1, 0, and the entry is
                    // queued on the third tick; break stops any further ticks for it in that
                    // frame.
                    if (!data.Effect.Asset.IsPermanent && data.Elapsed <= 0)
                    {
                        m_toRemove.Add(key);
                        break;
                    }
                }
            }

            for (int i = 0; i < m_toRemove.Count; ++i)
            {
                var id = m_toRemove[i];

                // Guards against an id queued twice, for example by RemoveEffect and by expiry in
                // the same frame.
                if (m_effects.ContainsKey(id))
                {
                    var data = m_effects[id];
                    m_effects.Remove(id);

                    var count = m_effectsOfType[data.Effect.Asset.Type];
                    count--;

                    m_effectsOfType[data.Effect.Asset.Type] = count;

                    var flag = count <= 0;
                    if (flag) UpdateChildren(gameObject, data.Effect.Asset.Type, false);

                    data.Effect.OnRemoved(gameObject);
                }
            }

            m_toRemove.Clear();
        }

        public void AddEffect(BaseStatusEffect asset)
        {
            // Bitwise test against the mask; an asset whose type is filtered out is ignored
            // entirely.
            var flag = (asset.Type & m_affectedBy) == 0;
            if (flag) return;

            var id = asset.GetInstanceID();
            StatusEffectData data;

            if (m_effects.TryGetValue(id, out data))
            {
                // Reapplying extends the remaining time by a full Duration; OnAdded is not called
                // again and the tick accumulator is kept.
                data.Elapsed += asset.Duration;
            }
            else
            {
                data = new StatusEffectData();
                data.Effect = asset.Make();
                data.Elapsed = data.Effect.Asset.Duration;
                data.Accumulator = 0;
                m_effects.Add(id, data);

                var count = m_effectsOfType[asset.Type];

                var isFirstOfType = count <= 0;
                // Children are shown only when this type's count goes from 0 to 1.
                if (isFirstOfType) UpdateChildren(gameObject, asset.Type, true);

                count++;
                m_effectsOfType[asset.Type] = count;

                data.Effect.OnAdded(gameObject);
            }
        }

        public void RemoveEffect(BaseStatusEffect effect)
        {
            var id = effect.GetInstanceID();

            // The effect is only queued here; it keeps running, and OnRemoved waits until the end
            // of the next Update.
            if (m_effects.ContainsKey(id)) m_toRemove.Add(id);
        }

        private class StatusEffectData
        {
            public float Elapsed;
            public float Accumulator;
            public IStatusEffect Effect;
        }
    }
}
