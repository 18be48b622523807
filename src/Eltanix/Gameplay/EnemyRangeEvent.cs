/*
 * Serializable UnityEvent carrying an EnemyRangeType, so listeners can be wired in the Inspector.
 */
using UnityEngine.Events;

namespace Eltanix.Gameplay
{
    [System.Serializable]
    public class EnemyRangeEvent : UnityEvent<EnemyRangeType>
    {
    }
}
