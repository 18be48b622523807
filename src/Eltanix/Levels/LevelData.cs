using UnityEngine;
using Eltanix.Missions;
using Eltanix.Rewards;
using Eltanix.Waves;

namespace Eltanix.Levels
{
    [CreateAssetMenu (fileName = "Level_#", menuName = "Ben 10/Levels/Level")]
    public class LevelData : ScriptableObject
    {
        #region Fields

        [Tooltip ("The name of this level")]
        [SerializeField]
        private string m_name;

        [Tooltip ("The type of this level")]
        [SerializeField]
        private LevelTypes m_levelType;

        [Tooltip ("The chapter this level is a part of")]
        [SerializeField]
        private Chapter m_chapter;

        [Tooltip ("The scene that will become the active scene")]
        [SerializeField]
        private string m_mainScene;

        [Tooltip ("The scenes to be loaded for this level")]
        [SerializeField]
        private string[] m_additiveScenes;

        [Tooltip ("The WaveCollection to use for this level")]
        [SerializeField]
        private WaveCollection m_waveCollection;

        [Tooltip ("Reference to the LevelData for the next level")]
        [SerializeField]
        private LevelData m_nextLevel;

        [Tooltip ("The first mission associated with this level")]
        [SerializeField]
        private MissionAsset m_goalOne;

        [Tooltip ("The second mission associated with this level")]
        [SerializeField]
        private MissionAsset m_goalTwo;

        [Tooltip ("The third mission associated with this level")]
        [SerializeField]
        private MissionAsset m_goalThree;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name for this level.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return m_name; } }

        /// <summary>
        /// Gets the level type.
        /// </summary>
        /// <value>The type of the level.</value>
        public LevelTypes LevelType { get { return m_levelType; } }

        /// <summary>
        /// Gets the chapter.
        /// </summary>
        /// <value>The chapter.</value>
        public Chapter Chapter { get { return m_chapter; } }

        /// <summary>
        /// Gets the main scene name.
        /// </summary>
        /// <value>The main scene.</value>
        public string MainScene { get { return m_mainScene; } }

        /// <summary>
        /// Gets the additive scenes.
        /// </summary>
        /// <value>The additive scenes.</value>
        public string[] AdditiveScenes { get { return m_additiveScenes; } }

        /// <summary>
        /// Gets the wave collection for this level.
        /// </summary>
        /// <value>The wave collection.</value>
        public WaveCollection WaveCollection { get { return m_waveCollection; } }

        /// <summary>
        /// Gets the next level.
        /// </summary>
        /// <value>The next level.</value>
        public LevelData NextLevel { get { return m_nextLevel; } }

        /// <summary>
        /// Gets the goal one.
        /// </summary>
        /// <value>The first goal.</value>
        public MissionAsset GoalOne { get { return m_goalOne; } }

        /// <summary>
        /// Gets the goal two.
        /// </summary>
        /// <value>The second goal.</value>
        public MissionAsset GoalTwo { get { return m_goalTwo; } }

        /// <summary>
        /// Gets the goal three.
        /// </summary>
        /// <value>The third goal.</value>
        public MissionAsset GoalThree { get { return m_goalThree; } }

        #endregion
    }
}
