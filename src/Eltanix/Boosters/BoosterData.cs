/*
 * Component that holds the BoosterAsset which ApplyBooster reads from the object tagged Booster.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.Boosters
{
    public class BoosterData : MonoBehaviour
    {
        [SerializeField] private BoosterAsset m_booster = null;
        public BoosterAsset Booster { get{ return m_booster; } set{ m_booster = value; } }
    }
}
