/*
 * Exposes, read-only, the BoosterAsset assigned in the editor; SelectedPowerup reads its Type to
 * index booster counts, compare against the selected booster and record the chosen asset in
 * BoosterData.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Eltanix.Boosters;

namespace Eltanix.UI.PowerupSelection
{
    /// <summary>
    /// This class has a reference to a booster
    /// </summary>
    public class BoosterAssetInfo : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("The booster associated with this GameObject")]
        [SerializeField]
        private BoosterAsset m_asset;
#pragma warning restore 649

        #region FIELDS_AND_PROPERTIES
        public BoosterAsset Asset
        {
            get { return m_asset; }
        }
        #endregion
    }
}
