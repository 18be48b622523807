/*
 * Each time this component is enabled, it shows the referenced object only when the BoosterData on
 * the object tagged "Booster" holds a booster of the configured type.
 */
using UnityEngine;
using Eltanix.Boosters;

namespace Eltanix.UI.HUD
{
    public class SetActiveIfBooster : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Reference to the GameObject that will be enabled/disabled")]
        private GameObject m_gameObjectToEnable;

        [Tooltip("The type of booster that enables this Behaviour")]
        [SerializeField]
        private BoosterType m_type;

        private void OnEnable()
        {
            var boosterGameObject = GameObject.FindGameObjectWithTag("Booster");
            if (boosterGameObject)
            {
                var boosterData = boosterGameObject.GetComponent<BoosterData>();
                if (boosterData)
                {
                    // An empty booster or a booster of another type deactivates the object. If the
                    // tagged object or its BoosterData is missing, the active state is left
                    // unchanged.
                    m_gameObjectToEnable.SetActive(boosterData.Booster && boosterData.Booster.Type == m_type);
                }
            }
        }
    }
}
