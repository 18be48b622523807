namespace Eltanix.BehaviorDesign.Actions
{
    public partial class SpawnEnemy
    {
        private partial class DecrementSpawnedCount
        {
            public void Init(SpawnEnemy task)
            {
                m_owner = task.Owner != null ? task.Owner.gameObject : null;
                m_enemyCountVariableName = task.m_enemyCount.Name;
            }
        }
    }
}
