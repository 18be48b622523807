/*
 * Finds the FilterManager-tagged object at scene start and passes this object's camera to its
 * manager.
 */
using UnityEngine;

namespace Eltanix.SelfieMode
{
    [RequireComponent(typeof(Camera))]
    public class RegisterWithFilterManager : MonoBehaviour
    {

        private Camera m_camera;

        void Awake()
        {
            m_camera = GetComponent<Camera>();
        }

        void Start()
        {
            // If no object has the tag, or it lacks a FilterManager, the camera silently stays
            // unregistered.
            GameObject filterManager = GameObject.FindGameObjectWithTag("FilterManager");
            if (filterManager)
            {
                FilterManager manager = filterManager.GetComponent<FilterManager>();
                if (manager)
                {
                    manager.AddCamera(m_camera);
                }
            }
        }

    }
}
