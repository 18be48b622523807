/*
 * Builds a level from the LevelData reached through the sibling InstantiateOrGetLevelData. Start
 * spawns the wave manager, loads the main scene and then each additive scene one after another,
 * warms shaders, hides the shared loading screen and starts the first wave. Both helper components
 * are cached in Awake, which Unity runs before Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Eltanix.Loading;
using Eltanix.Scenes;
using Eltanix.Waves;

namespace Eltanix.Levels
{
    [RequireComponent (typeof (InstantiateOrGetLevelData))]
    [RequireComponent (typeof (InstantiateOrGetLoadingScreen))]
    public class LevelSetup : MonoBehaviour
    {
        #region Serialize Fields

        [SerializeField]
        [Tooltip ("The prefab representing the WaveManager that will be instantiated")]
        private Transform m_waveManagerPrefab;

        #endregion

        #region Fields

        private InstantiateOrGetLevelData m_levelDataContainer;
        private InstantiateOrGetLoadingScreen m_instantiateOrGetLoadingScreen;

        #endregion

        #region MonoBehaviour

        private void Awake ()
        {
            m_levelDataContainer = GetComponent <InstantiateOrGetLevelData> ();
            m_instantiateOrGetLoadingScreen = GetComponent <InstantiateOrGetLoadingScreen> ();
        }

        private IEnumerator Start ()
        {
            // The wave manager is spawned before any scene loads, so it is placed in the scene
            // that is active at this point. transform.localPosition is passed as a world position.
            Transform newTransform = Instantiate (m_waveManagerPrefab, transform.localPosition, Quaternion.identity);
            GameObject newObj = newTransform.gameObject;
            IWaveManager waveManager = m_levelDataContainer.LevelData.Data.WaveCollection.Initialize (newObj);

            string sceneToLoad;

            if (SceneUtils.GetScenePath (m_levelDataContainer.LevelData.Data.MainScene, out sceneToLoad))
            {
                // Loading additively keeps the current scene alive. The new scene is then made
                // active by its name, so objects created later go into it by default.
                yield return SceneManager.LoadSceneAsync (sceneToLoad, LoadSceneMode.Additive);

                Scene mainScene = SceneManager.GetSceneByName (m_levelDataContainer.LevelData.Data.MainScene);
                SceneManager.SetActiveScene (mainScene);
            }
            else
            {
                // A missing path only logs an error. The active scene stays as it was, and setup
                // goes on to the additive scenes.
                Debug.LogErrorFormat ("Failed to get path for {0}! Maybe the required asset bundle isn't loaded?", m_levelDataContainer.LevelData.Data.MainScene);
            }

            for (int i = 0; i < m_levelDataContainer.LevelData.Data.AdditiveScenes.Length; ++i)
            {
                string additiveScene;

                if (SceneUtils.GetScenePath (m_levelDataContainer.LevelData.Data.AdditiveScenes [i], out additiveScene))
                {
                    // Scenes load in array order, and each one finishes before the next starts.
                    yield return SceneManager.LoadSceneAsync (additiveScene, LoadSceneMode.Additive);
                }
                else
                {
                    Debug.LogErrorFormat ("Failed to get path for {0}! Maybe the required asset bundle isn't loaded?", m_levelDataContainer.LevelData.Data.AdditiveScenes [i]);
                }
            }

            Shader.WarmupAllShaders ();
            // The loading screen is hidden only after every scene and the shaders are ready, just
            // before the first wave begins.
            m_instantiateOrGetLoadingScreen.LoadingScreen.HideLoadingScreen ();
            yield return waveManager.StartFirstWave ();
        }
        #endregion
    }
}
