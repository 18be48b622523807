/*
 * Abstract ScriptableObject base for boosters. Each subclass decides in Apply how it changes a
 * GameObject, and Type exposes the BoosterType set in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    public abstract class BoosterAsset : ScriptableObject
    {
        [SerializeField] private BoosterType m_type;
        public BoosterType Type { get { return m_type; } }

        public abstract void Apply(GameObject obj);
    }
}
