using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Asynchronously loads the requested scene")]
    [TaskCategory("Eltanix")]
    public class LoadScene : Action
    {

        /// <summary>
        /// The name of the scene to load
        /// </summary>
        public string SceneToLoad;

        /// <summary>
        /// The LoadSceneMode to use in LoadSceneAsync
        /// </summary>
        public LoadSceneMode LoadSceneMode;

        /// <summary>
        /// Boolean to indicate if the task was completed
        /// </summary>
        private bool m_hasSceneLoaded;

        public LoadScene()
        {
            m_hasSceneLoaded = false;
        }

        /// <summary>
        /// The method will be called the first time the task is run, the state of this task will remain running
        /// </summary>
        public override void OnStart()
        {
            m_hasSceneLoaded = false;

            // attach callback method
            SceneManager.sceneLoaded += OnSceneLoaded;

            // asynchronously load the scene that we want
            SceneManager.LoadSceneAsync(SceneToLoad, LoadSceneMode);
        }

        /// <summary>
        /// Method that verifies if the load scene async operation was completed
        /// </summary>
        /// <returns>Success if the task has completed, running if not</returns>
        public override TaskStatus OnUpdate()
        {
            return m_hasSceneLoaded ?
            TaskStatus.Success : TaskStatus.Running;
        }

        /// <summary>
        /// Remove the scene loaded callback
        /// </summary>
        public override void OnEnd()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        /// <summary>
        /// Method used to verify that we want to use the scene that was loaded
        /// </summary>
        /// <param name="scene">The Scene object</param>
        /// <param name="mode">The LoadSceneMode</param>
        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // verify scene name
            bool isSceneCorrect = (scene.name == this.SceneToLoad);

            // verify load scene mode
            bool isModeCorrect = (mode == this.LoadSceneMode);

            // verify everthing is setup correctly
            m_hasSceneLoaded = (isSceneCorrect && isModeCorrect);
        }
    }
}
