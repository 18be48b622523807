/*
 * In Start, deactivates the objects that carry the configured tag.
 */
using UnityEngine;

namespace Eltanix.Tutorial {
	public class DeactivateByTag : MonoBehaviour 
	{
        /// <summary>
        /// The tag that will be disabled
        /// </summary>
        [SerializeField]
        [Tooltip("The tag that will be disabled")]
        private string m_TagName = string.Empty;
        
        private void Start()
        {
            // Returns only active objects, so objects that are already inactive are not touched.
            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(m_TagName);
            foreach (GameObject go in gameObjects)
            {
                go.SetActive(false);
            }
        }
    }
}
