/*
 * A UnityEvent that carries the Transform of a freshly spawned enemy.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Waves
{
    public class EnemySpawnedEvent : UnityEvent<Transform>
    { 
    }
}
