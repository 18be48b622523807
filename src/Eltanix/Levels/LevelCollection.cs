/*
 * ScriptableObject that holds a list of LevelData assets and exposes it only through a read-only
 * wrapper rebuilt in OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Eltanix.Levels
{
    [CreateAssetMenu(fileName = "Level Collection", menuName = "Ben 10/Levels/Level Collection")]
    public class LevelCollection : ScriptableObject
    {
        public ReadOnlyCollection<LevelData> Levels { get { return m_readOnlyLevelList; } }

        private ReadOnlyCollection<LevelData> m_readOnlyLevelList;

        [SerializeField]
        [Tooltip("A list of LevelData assets")]
        private List<LevelData> m_levelList = new List<LevelData>();

        private void OnEnable()
        {
            // Stops the asset from being edited in the Inspector.
            hideFlags = HideFlags.NotEditable;

            m_readOnlyLevelList = new ReadOnlyCollection<LevelData>(m_levelList);
        }

        public static LevelCollection Make(List<LevelData> levelList)
        {
            var go = ScriptableObject.CreateInstance<LevelCollection>();
            go.m_levelList = levelList;
            // CreateInstance already ran OnEnable against the old list, so calling it again wraps
            // the new one. The wrapper is a view, not a copy, so later changes to the passed list
            // show through Levels.
            go.OnEnable();

            return go;
        }
    }
}
