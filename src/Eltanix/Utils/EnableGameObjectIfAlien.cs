/*
 * Shows or hides a target GameObject depending on whether the active alien form has the same
 * AlienFormInfo type as this object. In Start it finds the Omnitrix on the object tagged
 * MainCamera, applies the current alien at once and then subscribes to alien changes. OnDestroy
 * looks the Omnitrix up again to unsubscribe. If the camera or Omnitrix is not found, nothing is
 * subscribed and the target keeps its scene state.
 */
using UnityEngine;
using UnityEngine.Events;
using Eltanix.Gameplay;

namespace Eltanix.Utils
{
    [RequireComponent(typeof(AlienFormInfo))]
    public class EnableGameObjectIfAlien : MonoBehaviour
    {
        //////////////////////
        /// Inspector Variables
        //////////////////////

        [Tooltip("The GameObject to enable")]
        [SerializeField]
        private GameObject m_gameObjectToEnable;

        ////////////
        /// Variables
        ////////////
        
        private AlienFormInfo m_alienFormInfo = null;

        ///////////////////
        /// Unity Functions
        ///////////////////

        /// <summary>
        /// Awake this instance.
        /// </summary>
        void Awake()
        {
            // Cached in Awake, so it is ready before Start makes the first comparison.
            m_alienFormInfo = this.GetComponent<AlienFormInfo>();
        }

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            GameObject gameCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (gameCamera)
            {
                Omnitrix omnitrix = gameCamera.GetComponent<Omnitrix>();
                if (omnitrix)
                {
                    // The current alien is passed as both current and previous so the target
                    // matches the existing form before any change event fires.
                    OnAlienChanged(omnitrix.CurrentAlienGameObject, omnitrix.CurrentAlienGameObject);
                    omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
                }
            }
        }

        /// <summary>
        /// Raises the destroy event.
        /// </summary>
        void OnDestroy()
        {
            GameObject gameCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (gameCamera)
            {
                Omnitrix omnitrix = gameCamera.GetComponent<Omnitrix>();
                if (omnitrix)
                {
                    omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
                }
            }
        }

        /// <summary>
        /// Raises the alien changed event.
        /// </summary>
        /// <param name="current">Current.</param>
        /// <param name="previous">Previous.</param>
        void OnAlienChanged(GameObject current, GameObject previous)
        {
            AlienFormInfo alienFormInfo = current.GetComponent<AlienFormInfo>();
            // If the new alien object has no AlienFormInfo, the target is left as it was.
            if (alienFormInfo)
            {
                bool enable = alienFormInfo.Type == m_alienFormInfo.Type;

                m_gameObjectToEnable.SetActive(enable);
            }
        }
    }
}
