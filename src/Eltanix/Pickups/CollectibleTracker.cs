/*
 * Keeps the set of spawned collectibles and, on CollectAll, sends them homing toward the main
 * camera, counting those that accept and raising ALL_COLLECTIBLES_RETRIEVED through the global
 * dispatcher once every counted one has finished. Collectibles enter and leave the set through Add
 * and Remove, and a GAME_RESET message zeroes the pending count.
 */
namespace Eltanix.Pickups
{
    using Eltanix.Events;
    using DarkTonic.CoreGameKit;
    using System.Collections.Generic;
    using UnityEngine;

    public class CollectibleTracker : MonoBehaviour
    {
        /// <summary>
        /// Keyed by GameObject instance ID, so adding the same object twice keeps one entry.
        /// </summary>
        private Dictionary<int, Collectible> m_instanceIdToCollectible;
        private int m_numCollectibles = 0;

        private void Awake()
        {
            m_instanceIdToCollectible = new Dictionary<int, Collectible>();
        }

        private void OnEnable()
        {
            OnGameReset(new Message(GameEvents.GAME_RESET));
            Globals.EventDispatcher.AddListener(GameEvents.GAME_RESET, OnGameReset);
        }

        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.GAME_RESET, OnGameReset);
        }

        private void OnGameReset(Message msg)
        {
            m_numCollectibles = 0;
        }

        public void CollectAll()
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

            if (mainCamera)
            {
                foreach (KeyValuePair<int, Collectible> pair in m_instanceIdToCollectible)
                {
                    // Collect returns false for an item already homing, so that item is neither
                    // counted nor given a second listener.
                    if (pair.Value.Collect(mainCamera.transform))
                    {
                        ++m_numCollectibles;
                        pair.Value.OnCollectionEnd.AddListener(OnCollected);
                    }
                }
            }

            // The set is emptied even when no main camera was found.
            m_instanceIdToCollectible.Clear();

            // The count isn't reset here, so items still pending from an earlier call keep it
            // positive; if nothing is pending, the event fires at once.
            if (m_numCollectibles <= 0)
            {
                Message message = new Message(GameEvents.ALL_COLLECTIBLES_RETRIEVED);
                Globals.EventDispatcher.DispatchEvent(message);
            }
        }

        private void OnCollected(Collectible collectible)
        {
            collectible.OnCollectionEnd.RemoveListener(OnCollected);
            // Example: three accepted items bring the count to 3, and their end events take it to
            // 2, 1 and then 0, so only the third dispatches.
            --m_numCollectibles;

            if (m_numCollectibles <= 0)
            {
                Message message = new Message(GameEvents.ALL_COLLECTIBLES_RETRIEVED);
                Globals.EventDispatcher.DispatchEvent(message);
            }
        }

        public void Add(Collectible collectible)
        {
            int instanceId = collectible.gameObject.GetInstanceID();

            if (!m_instanceIdToCollectible.ContainsKey(instanceId))
            {
                m_instanceIdToCollectible.Add(instanceId, collectible);
            }
        }

        public void Remove(Collectible collectible)
        {
            int instanceId = collectible.gameObject.GetInstanceID();

            if (m_instanceIdToCollectible.ContainsKey(instanceId))
            {
                m_instanceIdToCollectible.Remove(instanceId);
            }
        }
    }
}
