/*
 * Gives a collectible a token count and, when its collection ends, adds that count, scaled by the
 * current alien's OMNITRIX_TOKEN_MULTIPLIER stat plus its BONUS_OMNITRIX_TOKENS stat, to the saved
 * token total. The stat references are cached and refreshed whenever the Omnitrix on the main
 * camera reports an alien change.
 */
namespace Eltanix.Pickups
{
    using Eltanix.Gameplay;
    using UnityEngine;

    [RequireComponent(typeof(Collectible))]
    public class OmnitrixTokens : MonoBehaviour
    {
        private Collectible m_collectible = null;
        private Stat m_omnitrixTokenMultiplier = null;
        private Stat m_bonusOmnitrixTokens = null;

        public int Value { get; private set; }

        private void Awake()
        {
            m_collectible = GetComponent<Collectible>();
        }

        private void Start()
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

            if (mainCamera)
            {
                Omnitrix omnitrix = mainCamera.GetComponent<Omnitrix>();

                if (omnitrix)
                {
                    // Loads the stats of the alien already active, since the listener fires only
                    // on later changes.
                    OnAlienChanged(omnitrix.CurrentAlienGameObject, omnitrix.CurrentAlienGameObject);
                    omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
                }
            }
        }

        private void OnDestroy()
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

            if (mainCamera)
            {
                Omnitrix omnitrix = mainCamera.GetComponent<Omnitrix>();

                if (omnitrix)
                {
                    omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
                }
            }
        }

        private void OnAlienChanged(GameObject current, GameObject previous)
        {
            CharacterStats stats = current.GetComponent<CharacterStats>();

            // An alien without CharacterStats keeps the previously cached stats.
            if (stats)
            {
                stats.GetStat("OMNITRIX_TOKEN_MULTIPLIER", out m_omnitrixTokenMultiplier);
                stats.GetStat("BONUS_OMNITRIX_TOKENS", out m_bonusOmnitrixTokens);
            }
        }

        /// <summary>
        /// Subscribed on each spawn and dropped on each despawn, so pooled reuse doesn't stack
        /// listeners.
        /// </summary>
        private void OnSpawned()
        {
            m_collectible.OnCollectionEnd.AddListener(OnCollected);
        }

        private void OnDespawned()
        {
            m_collectible.OnCollectionEnd.RemoveListener(OnCollected);
        }

        private void OnCollected(Collectible collectible)
        {
            // Nothing is awarded unless both stats were found.
            if (m_omnitrixTokenMultiplier && m_bonusOmnitrixTokens)
            {
                // Example: Value 5, multiplier 1.5 and bonus 2 give floor(7.5 + 2) = 9 tokens.
                Globals.SaveData.NumOmnitrixTokens +=
                    Mathf.FloorToInt(Value * m_omnitrixTokenMultiplier.Value + m_bonusOmnitrixTokens.Value);
            }
        }

        public OmnitrixTokens Initialize(Pickup pickup)
        {
            Value = pickup.NumOmnitrixTokens;
            return this;
        }
    }
}
