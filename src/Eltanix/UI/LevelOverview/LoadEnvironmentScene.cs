/*
 * Builds a chapter-to-scene-name table in Awake, then Start launches a coroutine that reads the
 * level's chapter, shows the loading screen, resolves and additively loads the scene, activates it
 * and hides the screen again. The table and component references must exist before the coroutine
 * runs, which Unity's Awake-before-Start order ensures.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.UI.LevelOverview
{
    using Eltanix.Levels;
    using Eltanix.Loading;
    using Eltanix.Scenes;

    [RequireComponent(typeof(InstantiateOrGetLevelData))]
    [RequireComponent(typeof(InstantiateOrGetLoadingScreen))]
    public class LoadEnvironmentScene : MonoBehaviour
    {
        [SerializeField, Tooltip("The scenes to load for each chapter")]
        private string[] m_sceneNames;

        private InstantiateOrGetLevelData m_instantiateOrGetLevelData;
        private InstantiateOrGetLoadingScreen m_instantiateOrGetLoadingScreen;

        private Dictionary<Chapter, string> m_chapterToSceneName;

        // Private methods
        private void Awake()
        {
            m_instantiateOrGetLevelData = GetComponent<InstantiateOrGetLevelData>();
            m_instantiateOrGetLoadingScreen = GetComponent<InstantiateOrGetLoadingScreen>();

            // Pairs by index and drops extras on either side: with 4 chapters and 3 names, the
            // fourth chapter gets no scene. A chapter listed twice makes Add throw.
            int minmax = Mathf.Min(Globals.Chapters.Length, m_sceneNames.Length);
            m_chapterToSceneName = new Dictionary<Chapter, string>(minmax);
            for (int i = 0; i < minmax; i++)
            {
                Chapter chapter = Globals.Chapters[i];
                string sceneName = m_sceneNames[i];
                m_chapterToSceneName.Add(chapter, sceneName);
            }
        }
        private void Start()
        {
            StartCoroutine(LoadScene());
        }
        private IEnumerator LoadScene()
        {
            string sceneName;
            // An unmapped chapter does nothing: no loading screen and no error logged.
            if (m_chapterToSceneName.TryGetValue(m_instantiateOrGetLevelData.LevelData.Data.Chapter, out sceneName))
            {
                m_instantiateOrGetLoadingScreen.LoadingScreen.ShowLoadingScreen();

                string environmentSceneName;
                if (SceneUtils.GetScenePath(sceneName, out environmentSceneName))
                {
                    // Waits for the load to finish so the scene can be found by its plain name and
                    // activated.
                    yield return SceneManager.LoadSceneAsync(environmentSceneName, LoadSceneMode.Additive);
                    Scene environmentScene = SceneManager.GetSceneByName(sceneName);
                    SceneManager.SetActiveScene(environmentScene);
                }
                else
                {
                    Debug.LogErrorFormat("Failed to get path for {0}! Maybe the required asset bundle isn't loaded?", sceneName);
                }

                // Reached on both branches, so a failed path lookup still hides the screen.
                m_instantiateOrGetLoadingScreen.LoadingScreen.HideLoadingScreen();
            }
        }
    }
}
