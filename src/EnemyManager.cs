/*
 * Runs enemy waves in step with the game state. On Start it clears leftovers and moves the game to
 * Play. On Play it repeatedly takes a batch from the current wave, spawns it, and waits until
 * activeEnemies is empty before taking the next. On End it clears the field and either advances or
 * resets the wave. Spawns are spread around a shared spline, non-base spawns are nudged away from
 * occupied spots, and every instance, bases included, goes into activeEnemies. MayAttack is the
 * shared gate on how many enemies telegraph or attack at once and how often attacks begin.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using PKit;

[Serializable]
public class EnemyBatch
{
    public int laserDrones = 0;
    public int punchDrones = 0;
    public int attackZombozos = 0;
    public int baseZombozos = 0;

    /// <summary>
    /// Used to divide the spline evenly among the batch.
    /// </summary>
    public int totalEnemies { get { return laserDrones + punchDrones + attackZombozos + baseZombozos; } }
}

public class EnemyManager : Singleton<EnemyManager>
{
    public Enemy laserDronePrefab;
    public Enemy punchDronePrefab;
    public Enemy attackZombozoPrefab;
    public EnemyBase baseZombozoPrefab;
    public ParticleSystem omnitrixEnergyFXPrefab;

    /// <summary>
    /// Base zombozos spawned through SpawnEnemy are listed here and in activeEnemies.
    /// </summary>
    public List<EnemyBase> activeBases = new List<EnemyBase>();
    public List<Enemy> activeEnemies = new List<Enemy>();
    /// <summary>
    /// SpawnEnemy refuses new spawns once activeEnemies reaches this count.
    /// </summary>
    public int maxEnemies = 8;
    public BezierSpline enemyMovementSpline;

    // Wave variables
    public WaveSet waveSet;
    public Wave currentWave;
    /// <summary>
    /// Time.time of the last granted attack; starting at 0 means the first request only needs
    /// Time.time above minAttackInterval.
    /// </summary>
    float lastEnemyAttackTime = 0;
    /// <summary>
    /// Set only when the wave runs out of batches, so End reached another way skips saving
    /// completion data.
    /// </summary>
    bool completedWave = false;

    CoroutineManager.Item currentSequence = new CoroutineManager.Item();



    // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ //
    // METHODS

    void Awake()
    {
        // OnEnable removes this handler before adding it again, so the Awake subscription does not
        // end up registered twice.
        GameController.state.OnChanged += HandleStateChanged;

        waveSet.Initialize();
        currentWave = waveSet.currentWave;
    }

    void Start()
    {
        
    }

    void HandleStateChanged(GameController.State newState)
    {
        switch (newState)
        {
            case GameController.State.Start:
                Cleanup();
                currentSequence.value = StartSequence();
                break;
            case GameController.State.Play:
                currentSequence.value = PlaySequence();
                break;
            case GameController.State.End:
                currentSequence.value = EndSequence();
                break;
        }
    }

    IEnumerator SpawnBatch(EnemyBatch enemyBatch)
    {
        // For 4 enemies the interval is 0.25, giving slots 0, 0.25, 0.5 and 0.75; a shared offset
        // of 0.6 shifts them to 0.6, 0.85, 1.1 and 1.35. An empty batch uses a divisor of 1 and
        // its loops never run.
        float enemyPlacementInterval = 1f / ((enemyBatch.totalEnemies > 0) ? enemyBatch.totalEnemies : 1);
        int spawnedEnemies = 0;
        float randomOffset = UnityEngine.Random.value;

        for ( int i = 0; i < enemyBatch.laserDrones; i++)
        {
            SpawnEnemy(laserDronePrefab, (spawnedEnemies * enemyPlacementInterval), randomOffset);
            spawnedEnemies++;
            // One spawn per frame.
            yield return null;
        };

        for (int i = 0; i < enemyBatch.punchDrones; i++)
        {
            SpawnEnemy(punchDronePrefab, (spawnedEnemies * enemyPlacementInterval), randomOffset);
            spawnedEnemies++;
            yield return null;
        };

        for (int i = 0; i < enemyBatch.attackZombozos; i++)
        {
            SpawnEnemy(attackZombozoPrefab, (spawnedEnemies * enemyPlacementInterval), randomOffset);
            spawnedEnemies++;
            yield return null;
        };

        for (int i = 0;i < enemyBatch.baseZombozos; i++)
        {
            SpawnEnemy(baseZombozoPrefab, (spawnedEnemies * enemyPlacementInterval), randomOffset);
            spawnedEnemies++;
            yield return null;
        };

    }

    IEnumerator StartSequence()
    {
        completedWave = false;
        // Switching to Play here re-enters HandleStateChanged and starts PlaySequence.
        GameController.state.value = GameController.State.Play;
        yield return null;
    }

    IEnumerator PlaySequence()
    {
        // Waits one frame before reading the wave.
        yield return null;

        while (GameController.state.value == GameController.State.Play)
        {
            // A null batch means the wave is finished.
            var nextBatch = currentWave.GetNextEnemyBatch();

            if (nextBatch == null)
            {
                completedWave = true;
                GameController.state.value = GameController.State.End;
                yield break;
            }

            // After the batch spawns, the loop below waits until every enemy, bases included, has
            // left activeEnemies before the next batch.
            yield return SpawnBatch(nextBatch);

            while (activeEnemies.Count > 0) { yield return null; };
        }
    }

    /// <summary>
    /// Counts enemies in Telegraph or Attack. The request is granted only when that count is under
    /// maxAttackers and more than minAttackInterval seconds have passed; a grant restarts the
    /// cooldown. For example, with maxAttackers 2, one enemy telegraphing, an interval of 3 and a
    /// last grant at 10, a request at 14 succeeds and stamps 14.
    /// </summary>
    public bool MayAttack()
    {
        int attackingCount = (from x in activeEnemies where x.state.value == Enemy.State.Telegraph select x).Count();
        attackingCount += (from x in activeEnemies where x.state.value == Enemy.State.Attack select x).Count();

        // Despite its name, this is true while the count is still below maxAttackers.
        bool maxAttackerCountReached = attackingCount < currentWave.maxAttackers;
        bool cooldownMet = Time.time - lastEnemyAttackTime > currentWave.minAttackInterval;

        if (maxAttackerCountReached && cooldownMet)
        {
            lastEnemyAttackTime = Time.time;
            return true;
        }

        return false;
    }

    IEnumerator EndSequence()
    {
        Cleanup();

        // A surviving player moves on to the next wave; otherwise the same wave restarts.
        if (Player.instance.health.value > 0)
        {
            currentWave = waveSet.NextWave();
        }
        else
        {
            currentWave.Reset();
        }

        if (completedWave)
        {
            DataCore.SaveWaveCompletionData();
        }

        yield return null;
    }

    void Cleanup()
    {
        // Delete only schedules destruction, so OnDisable's Remove runs later; RemoveAt here is
        // what lets the loop move on.
        while (activeBases.Count > 0)
        {
            activeBases[0].Delete();
            activeBases.RemoveAt(0);
        };

        while (activeEnemies.Count > 0)
        {
            activeEnemies[0].Delete();
            activeEnemies.RemoveAt(0);
        };
    }

    public void SpawnEnemyFromBase(Enemy enemyPrefab, EnemyBase enemyBase)
    {
        // Spawns at the base's own spline position with no offset and skips the spacing pass.
        SpawnEnemy(enemyPrefab, enemyBase.splineWalker.progress, 0, true);
    }

    void SpawnEnemy(Enemy enemyPrefab, float splinePercentage = 1.1f, float offset = 0, bool fromBase = false)
    {
        // The cap is checked against the live count at the moment of each spawn.
        if (activeEnemies.Count == maxEnemies) return;

        // The same rule as Initialize: 1.01 or more means a random position; the batch offset is
        // added afterwards and can push the value past 1.
        splinePercentage = splinePercentage < 1.01f ? splinePercentage : UnityEngine.Random.value;
        splinePercentage += offset;

        // RECALCULATE POSITION - Avoid spawning an enemy on another basically on another one already spawned (eg when reaching
        // a total of 8 enemies, its more useful to spawn one somewhere empty)
        if (!fromBase)
        {
            int emergencyCounter = 10;
            float recalcSign = UnityEngine.Random.value > 0.5f ? 1 : -1;
            // Shifts by the prefab's minimum step in one random direction while the boundary check
            // still flags the spot, up to 10 times; after that it spawns wherever it ended.
            while (emergencyCounter > 0 && EnemySplineWalker.TargetProgressWithinBoundary(splinePercentage, enemyPrefab.splineWalker.minimumWalkerBoundary))
            {
                splinePercentage += recalcSign * enemyPrefab.splineWalker.movementAmount.min;
                emergencyCounter--;
            }
        }

        var enemyInstance = Instantiate(enemyPrefab, enemyMovementSpline.GetPoint(splinePercentage), enemyPrefab.transform.rotation).GetComponent<Enemy>();
        // Wave scalars scale health and action delay as described in Enemy.Initialize.
        enemyInstance.Initialize(enemyMovementSpline, splinePercentage, currentWave.enemyHealthScalar, currentWave.enemyActionDelayScalar);
        activeEnemies.Add(enemyInstance);
    }

    /// <summary>
    /// Entering End runs cleanup and the normal wave advance first; the index then overrides it.
    /// waveNum is 1-based, so 3 selects index 2. A number above the wave count leaves the game in
    /// End with the default advance.
    /// </summary>
    public void JumpToWave(int waveNum)
    {
        // Cleanup, jump to wave
        GameController.state.value = GameController.State.End;

        if (waveNum > waveSet.waves.Count())
            return;

        waveSet.currentWaveIndex = waveNum - 1;
        currentWave = waveSet.waves[waveSet.currentWaveIndex];
        currentWave.Reset();
    }

    void OnEnable()
    {
        GameController.state.OnChanged -= HandleStateChanged;
        GameController.state.OnChanged += HandleStateChanged;
    }

    void OnDisable()
    {
        // Stops the manager from reacting to state changes while disabled.
        GameController.state.OnChanged -= HandleStateChanged;
    }
}
