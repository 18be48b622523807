/*
 * Gives a pooled boss its health bar. When the pool spawns the boss, a bar prefab is spawned under
 * the object tagged "BossHealthBar". The bar is filled with the configured name, the Health
 * component and an icon chosen by the boss's entity type. When the boss is despawned, the bar it
 * spawned is returned to the pool.
 */
using Eltanix.Gameplay;
using DarkTonic.CoreGameKit;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Sets up the boss health bar that appears at the top of the screen. Data is gathered
    /// from the <see cref="EntityInfo"/> component, which describes the type of enemy this is,
    /// and the <see cref="Health"/> component that describes how much health this boss has
    /// </summary>
    [RequireComponent(typeof(EntityInfo))]
    public class SetupBossHealthBar : MonoBehaviour
    {
        [Tooltip("Reference to the boss's health bar prefab")]
        [SerializeField]
        private Transform m_healthBarPrefab;

        [Tooltip("The name to be displayed in the health bar")]
        [SerializeField]
        private string m_name;
        [Tooltip("Reference to this boss's Health component")]
        [SerializeField]
        private Gameplay.Health m_health;
        /// <summary>
        /// Paired by index with Globals.BossCharacters, so the two orders must match.
        /// </summary>
        [Tooltip("The Sprites to use as an icon for each boss")]
        [SerializeField]
        private Sprite[] m_icons;

        private Transform m_newPrefab;
        private EntityInfo m_entityInfo;
        private Dictionary<BossCharacters, Sprite> m_characterToIcon;

        private void Awake()
        {
            m_entityInfo = GetComponent<EntityInfo>();
            m_characterToIcon = new Dictionary<BossCharacters, Sprite>();
            // Icons or boss entries beyond the shorter of the two lengths are left unmapped.
            int minSize = Mathf.Min(m_icons.Length, Globals.BossCharacters.Length);
            for (int i = 0; i < minSize; ++i)
            {
                var character = Globals.BossCharacters[i];
                var sprite = m_icons[i];
                m_characterToIcon.Add(character, sprite);
            }
        }

        private void OnSpawned()
        {
            var bossHealthBarObject = GameObject.FindGameObjectWithTag("BossHealthBar");
            if (bossHealthBarObject)
            {
                // The bar is spawned at the anchor's position and parented to it, so it sits in
                // that HUD slot.
                m_newPrefab = m_healthBarPrefab.Spawn(bossHealthBarObject.transform.position, Quaternion.identity, bossHealthBarObject.transform);
                if (m_newPrefab)
                {
                    var bossHealthBarComponents = m_newPrefab.GetComponent<BossHealthBarComponents>();
                    if (bossHealthBarComponents)
                    {
                        bossHealthBarComponents.BossName.text = m_name;
                        bossHealthBarComponents.HealthBar.Setup(m_health);

                        Sprite iconSprite;
                        BossCharacters character;
                        // If the entity type maps to no boss character, or that character has no
                        // icon, the prefab's existing icon is kept.
                        if (BossCharactersUtils.FromEntityType(m_entityInfo.Type, out character) &&
                            m_characterToIcon.TryGetValue(character, out iconSprite))
                        {
                            bossHealthBarComponents.BossIcon.sprite = iconSprite;
                        }
                    }
                }
            }
        }

        private void OnDespawned()
        {
            // Uses the bar stored in OnSpawned, so each boss despawns only the bar it created.
            PoolBoss.Despawn(m_newPrefab, false);
        }
    }
}
