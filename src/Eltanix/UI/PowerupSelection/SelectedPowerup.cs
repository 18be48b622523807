using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Eltanix.Boosters;
using Eltanix.Save;

namespace Eltanix.UI.PowerupSelection
{
    /// <summary>
    /// This class manages the boosts that are displayed. It handles the underlying logic for
    /// which boosts can be clicked, number of boosts remaining, etc
    /// </summary>
    public class SelectedPowerup : MonoBehaviour
    {
#pragma warning disable 649 // member never assigned. We will set these in editor.
        [Tooltip("List containing references to each booster GameObject")]
        [SerializeField]
        private List<GameObject> m_boosters;

        [Tooltip("Transform to which the selected Booster will be parented")]
        [SerializeField]
        private Transform m_selectedBoosterParent;
#pragma warning restore 649

        // Private data members
        private GameObject m_selectedBooster;
        private Dictionary<BoosterType, int> m_boosterCounts;
        private Dictionary<int, UnityAction> m_callbacks;
        private UnityEvent m_onSelectedBoosterChanged;

        #region CLASSES
        /// <summary>
        /// This class sets the number of boosts available by reading the internal state of
        /// this script
        /// </summary>
        [RequireComponent(typeof(BoosterAssetInfo))]
        class SetNumBoosters : MonoBehaviour
        {
#pragma warning disable 649 // member never assigned. We will set these in editor.
            [SerializeField] private TextMeshProUGUI m_textMesh;
            [SerializeField] private SelectedPowerup m_manager;
#pragma warning restore 649

            private BoosterAssetInfo m_assetInfo;

            #region UNITY_MESSAGES
            private void Awake()
            {
                m_assetInfo = GetComponent<BoosterAssetInfo>();
            }

            private void Start()
            {
                UpdateText();
                m_manager.m_onSelectedBoosterChanged.AddListener(UpdateText);
            }

            private void OnDestroy()
            {
                m_manager.m_onSelectedBoosterChanged.RemoveListener(UpdateText);
            }
            #endregion

            #region UNITY_MESSAGES
            private void UpdateText()
            {
                BoosterType type = m_assetInfo.Asset.Type;
                m_textMesh.text = "X" + m_manager.m_boosterCounts[type].ToString();
            }
            #endregion

            #region METHODS
            /// <summary>
            /// This method adds this class to the specified game object 
            /// </summary>
            /// <param name="owner">The game object to be the owner of this class</param>
            /// <param name="manager">The SelectedPowerup manager</param>
            /// <param name="textMesh">The TextMeshProUGUI component to modify</param>
            public static SetNumBoosters Add
            (
                GameObject owner,
                SelectedPowerup manager,
                TextMeshProUGUI textMesh
            )
            {
                SetNumBoosters component = owner.AddComponent<SetNumBoosters>();
                component.m_manager = manager;
                component.m_textMesh = textMesh;
                return component;
            }
            #endregion
        }


        /// <summary>
        /// This class sets whether the assinged Button component is interactable, based on the
        /// number of times the booster can be used and whether or not a Booster is currently
        /// being used
        /// </summary>
        [RequireComponent(typeof(Selectable))]
        [RequireComponent(typeof(BoosterAssetInfo))]
        class SetInteractable : MonoBehaviour
        {
            private Selectable m_selectable;
            private BoosterAssetInfo m_assetInfo;

#pragma warning disable 649 // member never assigned. We will set these in editor.
            [SerializeField] private SelectedPowerup m_manager;
#pragma warning restore 649

            #region UNITY_MESSAGES
            private void Awake()
            {
                m_selectable = GetComponent<Selectable>();
                m_assetInfo = GetComponent<BoosterAssetInfo>();
            }

            private void Start()
            {
                UpdateInteractable();
                m_manager.m_onSelectedBoosterChanged.AddListener(UpdateInteractable);
            }

            private void OnDestroy()
            {
                m_manager.m_onSelectedBoosterChanged.RemoveListener(UpdateInteractable);
            }
            #endregion

            /// <summary>
            /// This method determines whether the Selectable should be interactable.
            /// It is interactable if the following two conditions are met:
            /// Conidition 1 - the associated booster count is greater than 0
            /// Condition 2 - the selected Booster, if any, is of a different type
            /// </summary>
            private void UpdateInteractable()
            {
                BoosterType type = m_assetInfo.Asset.Type;
                int count = m_manager.m_boosterCounts[type];
                bool isNoBoosterSelected = true;
                bool hasCount = count > 0;

                if (m_manager.m_selectedBooster)
                {
                    // Is there another booster being used?
                    BoosterAssetInfo info = m_manager.m_selectedBooster.
                        GetComponent<BoosterAssetInfo>();

                    BoosterType selectedBoosterType = info.Asset.Type;

                    // Yes, can only activate a booster of this type if it
                    // is not the selected booster type
                    isNoBoosterSelected = (type != selectedBoosterType);
                }

                m_selectable.interactable = hasCount && isNoBoosterSelected;
            }

            #region METHODS
            /// <summary>
            /// This method adds this class to the specified game object 
            /// </summary>
            /// <param name="owner">The game object to be the owner of this class</param>
            /// <param name="manager">The SelectedPowerup manager</param>
            public static SetInteractable Add(GameObject owner, SelectedPowerup manager)
            {
                SetInteractable component = owner.AddComponent<SetInteractable>();
                component.m_manager = manager;
                return component;
            }
            #endregion
        }


        /// <summary>
        /// Callback for when a booster is clicked (or a selected booster is clicked for
        /// removeal)
        /// </summary>
        private delegate void ClickDelegate();
        #endregion

        #region UNITY_MESSAGES
        private void Awake()
        {
            m_boosterCounts = new Dictionary<BoosterType, int>()
            {
                {BoosterType.DAMAGE, 0 },
                {BoosterType.DEFENSE, 0 },
                {BoosterType.SPEED, 0 },
                {BoosterType.CURRENCY, 0 },
                {BoosterType.ENERGY, 0 },
            };

            m_callbacks = new Dictionary<int, UnityAction>();
            foreach (GameObject obj in m_boosters)
            {
                int id = obj.GetInstanceID();
                UnityAction callback = () => OnBoosterClick(obj);
                m_callbacks.Add(id, callback);
            }

            m_onSelectedBoosterChanged = new UnityEvent();
        }

        private void Start()
        {
            foreach (GameObject obj in m_boosters)
            {
                int id = obj.GetInstanceID();
                UnityAction callback = m_callbacks[id];

                // Add and configure the components that will enable or disable this booster
                // button
                SetInteractable.Add(obj, this);

                // Subscribe to the button
                Button button = obj.GetComponent<Button>();
                button.onClick.AddListener(callback);

                // Assign text for the number of boosters. Set up this script
                // so that it changes when a booster is used.
                BoosterComponents components = obj.GetComponent<BoosterComponents>();
                TextMeshProUGUI textMesh = components.BoosterText.GetComponent<TextMeshProUGUI>();
                SetNumBoosters.Add(obj, this, textMesh);

            }

            OnSaveDataModified(Globals.SaveData);
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveDataModified);
        }


        private void OnDestroy()
        {
            foreach (GameObject obj in m_boosters)
            {
                int id = obj.GetInstanceID();
                UnityAction callback = m_callbacks[id];

                // Unsubscribe from the event
                Button button = obj.GetComponent<Button>();
                button.onClick.RemoveListener(callback);
            }

            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveDataModified);
        }
        #endregion

        /// <summary>
        /// Callback for when the save data is modified
        /// </summary>
        /// <param name="saveData"></param>
        private void OnSaveDataModified(SaveData saveData)
        {
            BoosterAssetInfo assetInfo = null;

            if (m_selectedBooster)
            {
                assetInfo = m_selectedBooster.GetComponent<BoosterAssetInfo>();
            }

            for (int i = 0; i < Globals.BoosterTypes.Length; i++)
            {
                BoosterType type = Globals.BoosterTypes[i];

                m_boosterCounts[type] = saveData.GetNumPurchasedBoostersOfType(type);

                if (assetInfo && (assetInfo.Asset.Type == type))
                {
                    m_boosterCounts[type]--;
                }
            }

            // notify of changes to boosters
            m_onSelectedBoosterChanged.Invoke();
        }

        #region METHODS
        /// <summary>
        /// This method deselects the currently selected booster
        /// </summary>
        public void DeselectCurrentBooster()
        {
            if (m_selectedBooster)
            {
                Button button = m_selectedBooster.GetComponent<Button>();
                button.onClick.
                    RemoveListener(DeselectCurrentBooster);

                BoosterAssetInfo info =
                    m_selectedBooster.GetComponent<BoosterAssetInfo>();

                m_boosterCounts[info.Asset.Type]++;
                Destroy(m_selectedBooster);
                m_selectedBooster = null;

                // Mark that the player selected a new booster
                GameObject gameObject = FindBoosterGameObject();

                BoosterData data = gameObject.GetComponent<BoosterData>();
                if (data)
                {
                    data.Booster = null;
                }

                m_onSelectedBoosterChanged.Invoke();
            }
        }

        /// <summary>
        /// This method is responsible for selecting the specified booster and configuring the
        /// class to return the booster to the deck if the player clicks it again
        /// </summary>
        /// <param name="obj">The GameObject booster to select</param>
        public void SelectBooster(GameObject obj)
        {
            m_selectedBooster = Object.Instantiate
            (
                obj,
                m_selectedBoosterParent.position,
                Quaternion.identity,
                m_selectedBoosterParent
            );

            // Remove the components that are "gating" clicks - should no longer
            // prevent this booster from being clicked/unselected
            SetInteractable interactable =
                m_selectedBooster.GetComponent<SetInteractable>();
            Destroy(interactable);

            // Enable the selcted indicator
            BoosterComponents components =
                m_selectedBooster.GetComponent<BoosterComponents>();
            components.Selected.SetActive(true);
            components.BoosterText.SetActive(false);

            // Clear the target graphic of the Selectable so the enabled/disabled
            // button graphic is no longer used
            Button button = m_selectedBooster.GetComponent<Button>();
            button.onClick.AddListener(DeselectCurrentBooster);
            button.targetGraphic = null;

            // Update the boost count
            BoosterAssetInfo info =
                m_selectedBooster.GetComponent<BoosterAssetInfo>();
            m_boosterCounts[info.Asset.Type]--;

            // Mark that the player selected a new booster
            GameObject gameObject = FindBoosterGameObject();
            BoosterData data = gameObject.GetComponent<BoosterData>();
            if (data)
            {
                data.Booster = info.Asset;
            }

            m_onSelectedBoosterChanged.Invoke();
        }
        #endregion

        #region PRIVATE_METHODS
        /// <summary>
        /// This method is responsible for ensuring the booster data game object exists
        /// </summary>
        /// <returns></returns>
        private GameObject FindBoosterGameObject()
        {
            GameObject gameObject =
                GameObject.FindGameObjectWithTag("Booster");

            if (!gameObject)
            {
                gameObject = new GameObject("Booster Data (Singleton)");
                gameObject.tag = "Booster";
                DontDestroyOnLoad(gameObject);
                gameObject.AddComponent<BoosterData>();
            }

            return gameObject;
        }
        #endregion

        #region CALLBACKS
        /// <summary>
        /// This method is a callback for when a given booster is clicked on
        /// </summary>
        /// <param name="obj">The GameObject representing the clicked booster</param>
        private void OnBoosterClick(GameObject obj)
        {
            DeselectCurrentBooster();
            SelectBooster(obj);
        }
        #endregion

        public void CommitBoosterCountToSave()
        {
            if(m_boosterCounts != null)
            {
                Globals.SaveData.OnSaveDataModified.
                    RemoveListener(OnSaveDataModified);

                for (int i = 0; i < Globals.BoosterTypes.Length; i++)
                {
                    BoosterType type = Globals.BoosterTypes[i];
                    int count = m_boosterCounts[type];
                    Globals.SaveData.SetNumPurchasedBoostersOfType(type, count);
                }

                Globals.SaveData.OnSaveDataModified.
                    AddListener(OnSaveDataModified);
            }
        }
    }
}
