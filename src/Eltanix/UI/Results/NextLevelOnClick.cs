/*
 * Drives the results-screen button that continues play. On click it reads the persistent object
 * tagged LevelData, creating it from the default data if it is absent. Numbered levels then move
 * on to their next level's data and load the next-level scene. Boss and endless levels load the
 * fallback scene instead. Awake caches the Button and SceneChanger that the RequireComponent
 * attributes guarantee, Start subscribes the click and OnDestroy removes it.
 */
using Eltanix.Levels;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.Results
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(SceneChanger))]
    public class NextLevelOnClick : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Reference to LevelData to use as the default")]
        private LevelData m_defaultData;
        [SerializeField]
        [Tooltip("Scene to enter if the next level is not specified")]
        private string m_noNextLevelScene;
        [Tooltip("Scene to enter if the next level is specified")]
        [SerializeField]
        private string m_nextLevelScene;

        private Button m_button;
        private SceneChanger m_sceneChanger;

        private void Awake()
        {
            m_button = GetComponent<Button>();
            m_sceneChanger = GetComponent<SceneChanger>();
        }

        private void Start()
        {
            m_button.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            m_button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            GameObject data = GameObject.FindGameObjectWithTag("LevelData");
            if (!data)
            {
                // create the data if it doesn't already exist
                data = LevelDataContainer.UpdatePersistentGameObject(m_defaultData);
            }

            LevelDataContainer container = data.GetComponent<LevelDataContainer>();
            // If the tagged object has no LevelDataContainer, nothing happens. A level type
            // missing from the switch also loads no scene.
            if (container)
            {
                switch (container.Data.LevelType)
                {
                    case LevelTypes.ONE:
                    case LevelTypes.TWO:
                    case LevelTypes.THREE:
                    case LevelTypes.FOUR:
                    case LevelTypes.FIVE:
                    case LevelTypes.SIX:
                        // A numbered level with no NextLevel set falls back to m_defaultData, so
                        // the next scene always has level data to read.
                        LevelData dataToUse = container.Data.NextLevel ? container.Data.NextLevel : m_defaultData;
                        LevelDataContainer.UpdatePersistentGameObject(dataToUse);
                        m_sceneChanger.loadLevel(m_nextLevelScene);
                        break;
                    case LevelTypes.BOSS:
                    case LevelTypes.ENDLESS:
                        m_sceneChanger.loadLevel(m_noNextLevelScene);
                        break;
                }
            }
        }
    }
}
