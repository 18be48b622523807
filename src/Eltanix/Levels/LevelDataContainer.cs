using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.Levels
{
    public class LevelDataContainer : MonoBehaviour
    {
        #region Serialize Fields

        [SerializeField]
        [Tooltip ("A reference to the data for this level")]
        private LevelData m_levelData;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public LevelData Data { get { return m_levelData; } }

        #endregion

        #region Public

        /// <summary>
        /// Updates the persistent GameObject, or creates one if it doesn't exist, with the specified data.
        /// </summary>
        /// <returns>The persistent game object as a GameObject.</returns>
        /// <param name="data">Data.</param>
        public static GameObject UpdatePersistentGameObject (LevelData data)
        {
            GameObject gameObject = GameObject.FindGameObjectWithTag ("LevelData");

            if (!gameObject)
            {
                gameObject = new GameObject ("Level Data Container (Singleton)");
                gameObject.tag = "LevelData";
                DontDestroyOnLoad (gameObject);
                gameObject.AddComponent <LevelDataContainer> ();
            }

            LevelDataContainer levelDataContainer = gameObject.GetComponent <LevelDataContainer> ();
            levelDataContainer.m_levelData = data;

            return gameObject;
        }

        public void MakePersistentCopy ()
        {
            UpdatePersistentGameObject (m_levelData);
        }
        #endregion
    }
}
