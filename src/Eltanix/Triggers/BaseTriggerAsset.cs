/*
 * Base ScriptableObject for authored triggers. It holds a goal icon and a serialized guid string
 * hidden from the inspector, and subclasses implement Make to build a new runtime BaseTrigger.
 */
using UnityEngine;

namespace Eltanix.Triggers
{
    public abstract class BaseTriggerAsset : ScriptableObject
    {
        [Tooltip("The Sprite representing the icon for this goal")]
        [SerializeField]
        Sprite m_goalIcon;

        [HideInInspector]
        [SerializeField]
        string m_guid;

        public Sprite GoalIcon
        {
            get { return m_goalIcon; }
        }

        public string Guid
        {
            get { return m_guid; }
        }

        /// <summary>
        /// AndTrigger's constructor calls this on each child asset, so it must return a new trigger
        /// each time.
        /// </summary>
        public abstract BaseTrigger Make();
    }

}
