/*
 * In Awake, finds the first GameObject tagged Booster and, if it carries a BoosterData with an
 * asset set, applies that booster to this GameObject. If either is missing, nothing happens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    public class ApplyBooster : MonoBehaviour
    {
        private void Awake()
        {
            GameObject boosterObj = GameObject.FindGameObjectWithTag("Booster");
            if (boosterObj)
            {
                BoosterData data = boosterObj.GetComponent<BoosterData>();
                if (data && data.Booster)
                {
                    data.Booster.Apply(gameObject);
                }
            }
        }
    }
}
