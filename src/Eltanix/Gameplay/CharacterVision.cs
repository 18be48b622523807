/*
 * Holds camera-style view parameters set in the inspector (field of view, aspect ratio, near and
 * far planes) and exposes them read-only.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class CharacterVision : MonoBehaviour
    {
        [SerializeField] float m_fieldOfView;
        [SerializeField] float m_aspectRatio;
        [SerializeField] float m_nearPlane;
        [SerializeField] float m_farPlane;

        public float FieldOfView { get { return m_fieldOfView; } }
        public float AspectRatio { get { return m_aspectRatio; } }
        public float NearPlane { get { return m_nearPlane; } }
        public float FarPlane { get { return m_farPlane; } }
    }
}
