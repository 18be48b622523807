using System;
using Eltanix.Levels;
using UnityEngine;

namespace Eltanix.Save
{
    /// <summary>
    /// Class that contains info about the player's progress through a level
    /// </summary>
    [Serializable]
    public class LevelSaveData
    {
        /// <summary>
        /// Name of this level
        /// </summary>
        [SerializeField]
        string m_name;

        /// <summary>
        /// Whether the player has unlocked this level or not
        /// </summary>
        [SerializeField]
        bool m_isUnlocked;

        /// <summary>
        /// Whether the player has completed this level or not
        /// </summary>
        [SerializeField]
        bool m_hasBeenCompleted;

        /// <summary>
        /// Star rating player earned in this level
        /// </summary>
        [SerializeField]
        LevelRating m_levelRating;

        /// <summary>
        /// Constructor for LevelSaveData. Sets all values to their false/0 equivalent.
        /// </summary>
        /// <param name="name">The name for this level save data</param>
        public LevelSaveData(string name)
        {
            m_name = name;
            m_isUnlocked = false;
            m_hasBeenCompleted = false;
            m_levelRating = LevelRating.ZERO_STARS;
        }

        public string Name
        {
            get { return m_name; }
        }

        public bool HasBeenCompleted
        {
            get { return m_hasBeenCompleted; }
            set { m_hasBeenCompleted = value; }
        }

        public bool IsUnlocked
        {
            get { return m_isUnlocked; }
            set { m_isUnlocked = value; }
        }

        public LevelRating Rating
        {
            get { return m_levelRating; }
            set { m_levelRating = value; }
        }
    }
}
