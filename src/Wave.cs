/*
 * A wave asset holding spawn, attack and scaling settings, and handing out its enemy batches in
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Wave : ScriptableObject
{
    public MinMaxFloat enemySpawnDelay = new MinMaxFloat(1,6f,3);
    public float minAttackInterval = 0.25f;
    public int maxAttackers = 1;
    public float enemyHealthScalar = 1f;
    public float enemyDamageScalar = 1f;
    public float enemyActionDelayScalar = 1f;

    [Header("Batches")]
    public int currentBatchIndex = 0;
    public List<EnemyBatch> batches;

    public Wave(int maxEnemies, MinMaxFloat enemySpawnDelay, float minAttackInterval, int maxAttackers)
    {
        this.enemySpawnDelay = enemySpawnDelay;
        this.minAttackInterval = minAttackInterval;
        this.maxAttackers = maxAttackers;
    }

    /// <summary>
    /// Returns batches in order, then null once after the last one, and rewinds. With three batches
    /// the calls return 0, 1, 2, null, then 0 again.
    /// </summary>
    public EnemyBatch GetNextEnemyBatch()
    {
        if(currentBatchIndex > batches.Count - 1)
        {
            currentBatchIndex = 0;
            return null;
        }
        EnemyBatch nextBatch = batches[currentBatchIndex];
        currentBatchIndex ++;
        return nextBatch;
    }

    public void Reset()
    {
        currentBatchIndex = 0;
    }
}
