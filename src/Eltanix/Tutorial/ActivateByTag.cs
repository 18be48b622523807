using UnityEngine;

namespace Eltanix.Tutorial {
	/// <summary>
    /// Component that activates an object, in this case a tag
    /// </summary>
    public class ActivateByTag : MonoBehaviour 
	{
        /// <summary>
        /// The tag that will be enabled
        /// </summary>
        [SerializeField]
        [Tooltip("The tag that will be enabled")]
        private string m_TagName = string.Empty;

        private void Start() 
        {
            GameObject[] gameObjects = Resources.FindObjectsOfTypeAll<GameObject>();
            foreach (GameObject go in gameObjects)
            {
                if (go.scene.IsValid() && go.CompareTag(m_TagName))
                {
                    go.SetActiveRecursively(true);
                }
            }
        }
	}
}
