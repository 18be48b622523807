/*
 * Switches the sibling Canvas to screen-space-camera mode, rendered by the main camera at
 * m_planeDistance, and locks the Canvas against inspector edits. ExecuteInEditMode makes Awake run
 * in the editor as well.
 */
using UnityEngine;

namespace Eltanix.UI
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(Canvas))]
    public class UISetCamera : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Distance between the Canvas and the Camera.")]
        private float m_planeDistance;

        private Canvas m_canvas;

        private void Awake()
        {
            m_canvas = GetComponent<Canvas>();

            m_canvas.worldCamera = Camera.main;
            m_canvas.planeDistance = m_planeDistance;
            m_canvas.hideFlags = HideFlags.NotEditable;
            m_canvas.renderMode = RenderMode.ScreenSpaceCamera;
        }
    }
}
