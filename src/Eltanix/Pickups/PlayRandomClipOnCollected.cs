/*
 * Plays one randomly chosen clip through a configured AudioSource when collection starts, meaning
 * when the item begins homing rather than when it arrives.
 */
namespace Eltanix.Pickups
{
    using UnityEngine;

    [RequireComponent(typeof(Collectible))]
    public class PlayRandomClipOnCollected : MonoBehaviour
    {
        [Tooltip("A random AudioClip from this array will be played on collection")]
        [SerializeField]
        private AudioClip[] m_clipsToPlay = null;
        [Tooltip("The AudioSource that will be used to play the AudioClip")]
        [SerializeField]
        private AudioSource m_audioSource = null;

        private Collectible m_collectible = null;

        private void Awake()
        {
            m_collectible = GetComponent<Collectible>();
        }

        private void Start()
        {
            // Subscribed in Start because the Collectible creates its events in Awake.
            m_collectible.OnCollectionStart.AddListener(OnCollected);
        }

        private void OnDestroy()
        {
            m_collectible.OnCollectionStart.RemoveListener(OnCollected);
        }

        private void OnCollected(Collectible collectible)
        {
            if ( m_clipsToPlay.Length > 0)
            {
                // The int overload excludes the upper bound, so the index runs from 0 to Length -
                // 1; an empty array plays nothing.
                int index = Random.Range(0, m_clipsToPlay.Length);
                m_audioSource.clip = m_clipsToPlay[index];
                m_audioSource.Play();
            }
        }
    }
}
