/*
 * Activates a target GameObject when a transformation exit event arrives and the player's Omnitrix
 * reports the last transformation as unsuccessful. It listens from Start until OnDestroy. It only
 * ever sets the target active and never hides it again.
 */
using Eltanix.Events;
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Enables the assigned GameObject on a failed transformation.
    /// </summary>
    public class EnableGameObjectOnTransformationFailure : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The GameObject that will be enabled on a failed transformation")]
        private GameObject m_gameObjectToEnable;

        private void Start()
        {
            Globals.EventDispatcher.AddListener(GameEvents.OMNITRIX_TRANSFORMATION_EXIT,
                                                OnOmnitrixTransformationExit);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.OMNITRIX_TRANSFORMATION_EXIT,
                                                    OnOmnitrixTransformationExit);
        }

        private void OnOmnitrixTransformationExit(Message msg)
        {
            // The Omnitrix is looked up on each event from the object tagged MainCamera; if that
            // object or its Omnitrix is missing, the event is ignored.
            GameObject player = GameObject.FindGameObjectWithTag("MainCamera");

            if (player)
            {
                Gameplay.Omnitrix omnitrix = player.GetComponent<Gameplay.Omnitrix>();

                if (omnitrix && !omnitrix.WasLastTransformationSuccessful)
                {
                    m_gameObjectToEnable.SetActive(true);
                }
            }
        }
    }
}
