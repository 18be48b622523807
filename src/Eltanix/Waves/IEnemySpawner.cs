/*
 * Spawner contract exposing an EnemySpawnedEvent property for subscribers.
 */
namespace Eltanix.Waves
{
    public interface IEnemySpawner
    {
        EnemySpawnedEvent OnEnemySpawned { get; }
    }
}
