using Renneren.EventSystem;
using System.Collections;
using UnityEngine;
using DG.Tweening;


public class EnemyBase : Enemy
{
    // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ //
    // VARIABLES
    CoroutineManager.Item currentSequence = new CoroutineManager.Item();


    // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ //
    // METHODS

    protected override void Awake()
    {
        state.OnChanged += HandleStateChange;

        Messenger.Broadcast<GameObject>("ZombozoIdle", pivot.gameObject);

        GameController.state.values[GameController.State.End].OnEnter += Delete;
        pivot.localPosition = spawnPosition;
        currentMovementLocalPosition = UnityEngine.Random.value < 0.5f ? lowerPosition : upperPosition;
    }

    public override void Initialize(BezierSpline spline, float splinePercentage = 1.1f, float healthScalar = 1, float speedScalar = 1)
    {
        // walker stuff
        splineWalker.spline = spline;
        splineWalker.progress = splinePercentage < 1.01f ? splinePercentage : UnityEngine.Random.value;
        splineWalker.targetProgress = splineWalker.progress;

        healthStatus.health.max *= healthScalar;
        healthStatus.health.SetToMax();
        healthStatus.health.OnValueDecrease += HandleTakeDamage;
        actionDelay.min *= speedScalar;
        actionDelay.max *= speedScalar;

        transform.LookAt(Camera.main.transform);

        EnemyManager.instance.activeBases.Add(this);
        gameObject.name = "Enemy Base " + EnemyManager.instance.activeBases.Count;

        RadarManager.instance.AddNewEnemyPanel(this);

        state.value = State.Idle;
    }

    protected override void HandleStateChange(State newState)
    {
        switch (newState)
        {
            case State.Idle:
                currentSequence.value = IdleSequence();
                break;

            case State.SpawnEnemy:
                currentSequence.value = SpawnEnemySequence();
                break;

            case State.TakeDamage:
                currentSequence.value = TakeDamageSequence();
                break;

            case State.Death:
                currentSequence.value = DeathSequence();
                break;
        }

        displayedState = state.value.AsUpperCamelCaseName();
    }

    protected override IEnumerator IdleSequence()
    {
        // Play idle animation
        anim.ResetTrigger("Idle");
        anim.SetTrigger("Idle");

        pivot.transform.DOLocalMove(currentMovementLocalPosition, 2);

        while (true)
        {
            // Delay before acting
            yield return new WaitForSeconds(EnemyManager.instance.waveSet.waves[EnemyManager.instance.waveSet.currentWaveIndex].enemySpawnDelay.randomValue);

            if (EnemyManager.instance.activeEnemies.Count < EnemyManager.instance.maxEnemies)
            {
                state.value = State.SpawnEnemy;
            }
        }
    }

    protected override void HandleTakeDamage()
    {
        state.value = (healthStatus.health.percentage > 0) ? State.TakeDamage : State.Death;
        takeDamageFXSequence.value = TakeDamageFXSequence(0.5f);
        anim.SetTrigger("TakeDamage");
    }

    IEnumerator SpawnEnemySequence()
    {
        // Open mouth
        Messenger.Broadcast("ZombozoSpawnDrone");
        anim.SetTrigger("MouthOpen");

        yield return new WaitForSeconds(1);

        EnemyManager.instance.SpawnEnemyFromBase(EnemyManager.instance.laserDronePrefab, this);

        // Close mouth
        anim.SetTrigger("MouthClose");

        // Resetting the state will cause the enemy to return to idle on its own - the animation transition
        // will not play the backwards version of the attack animation
        state.value = State.Idle;
    }

    protected override IEnumerator DeathSequence()
    {
        // Hack to avoid nullref exceptions when closing game while playing
        if (GameController.isQuitting)
            yield break;

        // Stop any already running coroutines so that this method doesn't run multiple times
        state.value = State.Death;

        // Take us off the active base list
        EnemyManager.instance.activeBases.Remove(this);

        // Do sound and animation
        Messenger.Broadcast<GameObject>("ZombozoDeath", this.gameObject);
        anim.SetTrigger("Death");

        // Grant score to the player
        Player.score.value += scoreValue;
        Player.instance.enemiesDestroyed++;

        transform.DOKill();
        pivot.transform.DOKill();

        // Spawn Explosion at gameObject's position
        var explosion = Instantiate(explosionPrefab);
        explosion.transform.position = collider.transform.position;
        explosion.transform.rotation = collider.transform.rotation;

        // Hide Model
        collider.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        // A natural conclusion of a death depends on the design of the death animation,
        // so the conluding command is done separately.
        Delete();
    }

    protected override void OnDisable()
    {
        //  This avoids a null reference exception when quitting the game while playing
        if (GameController.isQuitting) return;

        GameController.state.values[GameController.State.End].OnEnter -= Delete;
        EnemyManager.instance.activeEnemies.Remove(this);
        EnemyManager.instance.activeBases.Remove(this);
    }

    // Kill the coroutines that were not terminated
    void OnDestroy()
    {
        //  This avoids a null reference exception when quitting the game while playing
        if (GameController.isQuitting) return;

        // Kill any spawning coroutines
        currentSequence.value = null;
    }
}
