/*
 * Drives one enemy through a state machine: setting state.value fires HandleStateChange, which
 * stores the matching coroutine in mt. Each coroutine ends by setting the next state, so Idle
 * leads to Move or Telegraph, Telegraph to Attack, and Attack, Move and TakeDamage lead back to
 * Idle. Health decreases enter through HandleTakeDamage, which forces TakeDamage or Death and
 * starts a hit-flash coroutine in a second slot that runs alongside. Initialize must follow
 * instantiation: it places the enemy on a spline, scales health and timing, and subscribes to
 * damage. Messenger broadcasts mark each stage, and Delete stops tweens, clears both slots and
 * destroys the object.
 */
using System.Collections;
using System;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening;
using Renneren.EventSystem;

/*
 * ENEMIES
 */

public class Enemy : MonoBehaviour
{
    // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ //
    // ENUMS

    public enum EnemyType
    {
        PunchDrone,
        LaserDrone,
        BaseZombozo,
        AttackZombozo
    }

    /// <summary>
    /// Only the EnemyBase override handles SpawnEnemy; the base HandleStateChange starts no
    /// coroutine for it.
    /// </summary>
    public enum State
    {
        Idle,
        Telegraph,
        Attack,
        Move,
        TakeDamage,
        Death,
        SpawnEnemy
    }


    // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ //
    // VARIABLES
    public EnemyType type;
    /// <summary>
    /// Every assignment to value raises OnChanged, which Awake routes to HandleStateChange; that is
    /// how each sequence hands control to the next.
    /// </summary>
    public StateManager<State> state = StateManager<State>.CreateNew();
    /// <summary>
    /// Readable copy of the current state, refreshed at the end of every state change.
    /// </summary>
    public string displayedState = string.Empty;

    public int scoreValue = 1;
    public HealthStatus healthStatus;
    /// <summary>
    /// Initialize multiplies min and max by the wave's speed scalar, so a scalar of 0.5 turns 3 to
    /// 8 seconds into 1.5 to 4 seconds between idle decisions.
    /// </summary>
    public MinMaxFloat actionDelay = new MinMaxFloat(3, 8, 5);
    public float telegraphDuration = 1;
    public float attackPower = 1;

    public float movementDelay = .25f;
    public float movementRecovery = .75f;
    /// <summary>
    /// Both probabilities are rolled independently in MoveSequence; with the defaults a move shifts
    /// sideways 80% of the time, vertically 50%, and does neither 0.2 × 0.5 = 10% of the time.
    /// </summary>
    public float verticalMoveProbability = .5f;
    public float lateralMoveProbability = .8f;

    public Transform pivot;
    public Animator anim;
    // Explosion prefab used when destroyed
    public GameObject explosionPrefab;
    public ParticleSystem smoke;

    public EnemySplineWalker splineWalker;

    /// <summary>
    /// Idle picks from these relative weights once EnemyManager grants an attack slot; Awake fills
    /// them.
    /// </summary>
    public WeightedList<State> generalStateWeights = new WeightedList<State>();
    public WeightedList<State> nonAttackStateWeights = new WeightedList<State>();

    /// <summary>
    /// Holds the current state coroutine; the hit flash uses its own item so it can overlap
    /// TakeDamageSequence instead of sharing this slot.
    /// </summary>
    protected CoroutineManager.Item mt = new CoroutineManager.Item();
    protected CoroutineManager.Item takeDamageFXSequence = new CoroutineManager.Item();

    [Header("Pivot Positions")]
    public Vector3 currentMovementLocalPosition;
    public Vector3 spawnPosition;
    public Vector3 upperPosition;
    public Vector3 lowerPosition;
    public Vector3 attackPosition;

    [Space(10)]
    public new Renderer renderer;
    public new Collider collider;

    /// <summary>
    /// Raised at the end of Delete; radar panels subscribe to it to remove themselves.
    /// </summary>
    public Action OnDelete;
    public Action OnTelegraph;
    public Action OnAttack;

    // Used to give enemies unique names
    static int spawnedEnemies = 0;



    // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ //
    // METHODS

    protected virtual void Awake()
    {
        state.OnChanged += HandleStateChange;
        // Every enemy deletes itself when the game enters End; OnDisable removes this subscription
        // again.
        GameController.state.values[GameController.State.End].OnEnter += Delete;

        generalStateWeights.Add(State.Move, 15);
        generalStateWeights.Add(State.Telegraph, 10);

        nonAttackStateWeights.Add(State.Move, 25);
        nonAttackStateWeights.Add(State.Idle, 10);

        // The counter is static and is never lowered here, so names keep climbing (Enemy 1, Enemy
        // 2, and so on) across waves.
        spawnedEnemies++;
        this.gameObject.name = "Enemy " + spawnedEnemies;

        pivot.localPosition = spawnPosition;
        // Starting height is a coin flip between the two rest positions.
        currentMovementLocalPosition = UnityEngine.Random.value < 0.5f ? lowerPosition : upperPosition;

        // omnidrone debug
        switch (type)
        {
            case EnemyType.PunchDrone:
                Messenger.Broadcast<GameObject>("DroneIdle", pivot.gameObject);
                break;
            case EnemyType.LaserDrone:
                Messenger.Broadcast<GameObject>("DroneIdle", pivot.gameObject);
                break;
            case EnemyType.BaseZombozo:
                break;
            case EnemyType.AttackZombozo:
                Messenger.Broadcast<GameObject>("ZombozoIdle", pivot.gameObject);
                break;
        }
    }

    public virtual void Initialize(BezierSpline spline, float splinePercentage = 1.1f, float healthScalar = 1, float speedScalar = 1)
    {
        // walker stuff
        splineWalker.spline = spline;
        // A value of 1.01 or more, such as the default 1.1, means pick a random point; 0.3 is kept
        // as 0.3 while 1.1 becomes Random.value in [0, 1].
        splineWalker.progress = splinePercentage < 1.01f ? splinePercentage : UnityEngine.Random.value;
        splineWalker.targetProgress = splineWalker.progress;

        // Because Awake already subscribed to OnChanged, this immediately starts MoveSequence.
        state.value = State.Move;

        // A scalar of zero or less leaves health untouched; otherwise a max of 4 with scalar 1.5
        // becomes 6 and health refills to 6.
        if (healthScalar > 0)
        {
            healthStatus.health.max *= healthScalar;
            healthStatus.health.SetToMax();
        }
        // Only decreases route into damage handling, so the refill above cannot trigger
        // TakeDamage.
        healthStatus.health.OnValueDecrease += HandleTakeDamage;

        if (speedScalar > 0)
        {
            // Non-positive scalars are skipped for the same reason as health.
            actionDelay.min *= speedScalar;
            actionDelay.max *= speedScalar;
        }

        // Creates the radar panel that tracks this enemy's state and deletion.
        RadarManager.instance.AddNewEnemyPanel(this);
    }

    void Start()
    {
        
    }

    void Update()
    {
        // Keeps the enemy facing the camera every frame.
        transform.LookAt(Camera.main.transform);
    }

    protected virtual void HandleStateChange(State newState)
    {
        switch (newState)
        {
            case State.Idle:
                mt.value = IdleSequence();
                break;

            case State.Telegraph:
                mt.value = TelegraphSequence();
                break;

            case State.Attack:
                mt.value = AttackSequence();
                break;

            case State.Move:
                mt.value = MoveSequence();
                break;

            case State.TakeDamage:
                mt.value = TakeDamageSequence();
                break;

            case State.Death:
                mt.value = DeathSequence();
                break;
        }

        displayedState = state.value.AsUpperCamelCaseName();
    }

    protected virtual void HandleTakeDamage()
    {
        // Close laser eyes if the hit interrupts a telegraph or attack
        if ((state.value == State.Telegraph || state.value == State.Attack) && (type == EnemyType.LaserDrone || type == EnemyType.PunchDrone))
            Messenger.Broadcast("DroneLaserClose");

        // Any hit replaces the current state, even mid-telegraph or mid-attack; health at 0% goes
        // straight to Death.
        state.value = (healthStatus.health.percentage > 0) ? State.TakeDamage : State.Death;
        // Runs at the same time as the state coroutine started by the line above.
        takeDamageFXSequence.value = TakeDamageFXSequence(0.5f);
    }

    /// <summary>
    /// Tweens back to the rest height, waits a random delay, then asks EnemyManager for an attack
    /// slot. MayAttack both checks and stamps the shared cooldown, so a granted slot starts the
    /// cooldown even when the weighted pick lands on Move.
    /// </summary>
    protected virtual IEnumerator IdleSequence()
    {
        // Play idle animation
        anim.ResetTrigger("Idle");
        anim.SetTrigger("Idle");

        // After an attack this tween returns the pivot from attackPosition to its rest height.
        pivot.transform.DOLocalMove(currentMovementLocalPosition, 1);

        // Delay before acting
        yield return new WaitForSeconds(actionDelay.randomValue);
        
        // Choose a random state
        if (EnemyManager.instance.MayAttack())
            state.value = generalStateWeights.RandomElement();
        
        // If max attack count already reached, move instead
        else
            state.value = State.Move;
    }

    IEnumerator TelegraphSequence()
    {
        // Subscribers are notified before the animation and the wait begin.
        OnTelegraph?.Invoke();

        // Play appropriate animation
        anim.ResetTrigger("Idle");
        anim.SetTrigger("Telegraph");

        // omnidrone debug
        if (type == EnemyType.LaserDrone || type == EnemyType.PunchDrone)
            Messenger.Broadcast("DroneLaserOpen");

        // Wait before attacking
        yield return new WaitForSeconds(telegraphDuration);

        // Change state to attack
        state.value = State.Attack;
    }

    /// <summary>
    /// Timeline with the fixed waits: lunge 0.5 s, damage at 0.85 s (1.1 s for PunchDrone, which
    /// waits an extra 0.25 s), and Idle at 1.4 s (1.65 s for PunchDrone).
    /// </summary>
    IEnumerator AttackSequence()
    {
        OnAttack?.Invoke();

        // With one loop the tween plays forward once, so the pivot stays at attackPosition until
        // IdleSequence tweens it back.
        pivot.transform.DOLocalMove(attackPosition, .5f).SetEase(Ease.OutCubic).SetLoops(1, LoopType.Yoyo);

        yield return new WaitForSeconds(.5f);

        // Play attack animation
        anim.SetTrigger("Attack");

        // omnidrone debug
        switch (type)
        {
            case EnemyType.PunchDrone:
                // Delays the punch broadcast to line it up with the animation; this also pushes
                // damage back by 0.25 s.
                yield return new WaitForSeconds(.25f);
                Messenger.Broadcast("DronePunch");
                break;
            case EnemyType.LaserDrone:
                Messenger.Broadcast("DroneLaserFire");
                break;
            case EnemyType.BaseZombozo:
                break;
            case EnemyType.AttackZombozo:
                Messenger.Broadcast("ZombozoMouthClose");
                break;
        }

        // Player damage comes from this coroutine on a timer, not from a collision.
        yield return new WaitForSeconds(.35f);

        // Hurt the player
        Player.instance.TakeDamage(attackPower);

        // Add some extra time to account for the attack animation
        yield return new WaitForSeconds(.55f);

        // Drones that opened their lasers during the telegraph close them once the attack
        // finishes.
        if (type == EnemyType.PunchDrone || type == EnemyType.LaserDrone)
            Messenger.Broadcast("DroneLaserClose");

        // Resetting the state will cause the enemy to return to idle on its own - the animation transition
        // will not play the backwards version of the attack animation
        state.value = State.Idle;
    }

    /// <summary>
    /// With the defaults the whole move takes 0.25 + 0.75 = 1 second before returning to Idle,
    /// whatever was rolled.
    /// </summary>
    IEnumerator MoveSequence()
    {
        // Move enemy behind the token randomly
        yield return new WaitForSeconds(movementDelay);

        bool moveLeft = false;

        if (UtilityMath.Chance(lateralMoveProbability))
        {
            // Move to a random horizontal position
            moveLeft = UnityEngine.Random.value > 0.5f;
            // Sideways motion is handed to the spline walker; only the vertical change is tweened
            // here.
            splineWalker.Move(moveLeft ? EnemySplineWalker.Direction.Clockwise : EnemySplineWalker.Direction.CounterClockwise);
        }

        if (UtilityMath.Chance(verticalMoveProbability))
        {
            // Flips between the two rest heights; Awake always starts on one of them, so the
            // comparison has a match.
            currentMovementLocalPosition = currentMovementLocalPosition == upperPosition ? lowerPosition : upperPosition;
            pivot.transform.DOLocalMove(currentMovementLocalPosition, .5f).SetEase(Ease.OutCubic);
        }

        yield return new WaitForSeconds(movementRecovery);

        // Go back to idle state
        state.value = State.Idle;
    }

    /// <summary>
    /// Recoil and flash for a hit: the pivot jumps to a point about 0.5 units away, then slides
    /// back over duration with an ease-out while brightness falls from 1 to 0 and the random tilt
    /// eases back to identity. Position and rotation are snapped at the end, because the loop stops
    /// before t reaches exactly 1.
    /// </summary>
    protected IEnumerator TakeDamageFXSequence(float duration)
    {
        // Record position of pivot
        Vector3 pivotStartPos = pivot.transform.position;
        // Forward push of 1.5 on Z plus at most 0.25 of random jitter, rescaled so its length is
        // always 0.5.
        Vector3 hitOffset = new Vector3(0, 0, 1.5f) + UnityEngine.Random.onUnitSphere * 0.25f;
        hitOffset = hitOffset.normalized * 0.5f;
        Vector3 hitPos = pivotStartPos + hitOffset;

        Quaternion originalRotation = Quaternion.identity;
        Quaternion hitOffsetRotation = Quaternion.LookRotation(((pivot.transform.forward + Vector3.up * 0.25f + UnityEngine.Random.onUnitSphere * 0.5f).normalized ) * 0.5f);

        float timeElapsed = 0;
        float t = 0;

        // quick tween
        while (timeElapsed < duration)
        {
            // t rises from 0 to 1, so at the first frame the pivot sits fully at hitPos with
            // brightness 1.
            t = Interpolate.EaseOutCubic(0, 1, timeElapsed / duration, duration);

            // Brightness
            float newBrightness = 1 - t;
            // Writes to the renderer's own material instance, so only this enemy flashes.
            renderer.material.SetFloat("_Brightness", newBrightness);

            // Position - Only slide and rotate the pivot
            pivot.transform.position = hitPos - (hitOffset * t);
            pivot.transform.localRotation = Quaternion.Lerp(hitOffsetRotation, originalRotation, t);

            timeElapsed += Time.deltaTime;
            yield return null;
        }

        // Restores the world position recorded at the hit and an identity local rotation.
        pivot.transform.position = pivotStartPos;
        pivot.transform.localRotation = originalRotation;
    }

    /// <summary>
    /// Plays the hit reaction for 0.5 s, turns on smoke once health is at or under half, then
    /// returns to Idle.
    /// </summary>
    protected IEnumerator TakeDamageSequence()
    {
        // Play hit animation
        anim.SetTrigger("TakeDamage");

        // omnidrone
        switch (type)
        {
            case EnemyType.PunchDrone:
                Messenger.Broadcast("DroneHit");
                break;
            case EnemyType.LaserDrone:
                Messenger.Broadcast("DroneHit");
                break;
            case EnemyType.BaseZombozo:
                Messenger.Broadcast("ZombozoHit");
                break;
            case EnemyType.AttackZombozo:
                Messenger.Broadcast("ZombozoHit");
                break;
        }

        yield return new WaitForSeconds(.5f);

        // For example, max 4 and health 2 gives 0.5, which turns the smoke on; it is never turned
        // off here.
        if (healthStatus.health.percentage <= 0.5f)
            smoke.gameObject.SetActive(true);

        // Check if the enemy was in the telegraph or attack state


        // Close laser eyes
        if (state.value == State.Telegraph || state.value == State.Attack)
        {
            if (type == EnemyType.LaserDrone || type == EnemyType.PunchDrone)
            {
                Messenger.Broadcast("DroneLaserClose");
            }
        }

        // Go back to idle state
        state.value = State.Idle;
    }

    /// <summary>
    /// Awards score, plays the death animation, spawns the explosion after 0.25 s, hides the model,
    /// optionally sends energy to the player, and deletes the enemy 0.75 s later.
    /// </summary>
    protected virtual IEnumerator DeathSequence()
    {
        //  This avoids a null reference exception when quitting the game while playing
        if (GameController.isQuitting) yield break;

        // omnidrone debug
        switch (type)
        {
            case EnemyType.PunchDrone:
                Messenger.Broadcast<GameObject>("DroneDeath", this.gameObject);
                break;
            case EnemyType.LaserDrone:
                Messenger.Broadcast<GameObject>("DroneDeath", this.gameObject);
                break;
            case EnemyType.BaseZombozo:
                Messenger.Broadcast<GameObject>("ZombozoDeath", this.gameObject);
                break;
            case EnemyType.AttackZombozo:
                Messenger.Broadcast<GameObject>("ZombozoDeath", this.gameObject);
                break;
        }

        // Grant score to the player
        Player.score.value += scoreValue;
        // Score is granted before any waits, so it counts even if Delete runs first through the
        // End state.
        Player.instance.enemiesDestroyed++;

        anim.SetTrigger("Death");

        transform.DOKill();

        smoke.Stop();
        // Unparenting keeps the smoke object alive when the enemy is destroyed, so particles
        // already emitted can finish.
        smoke.transform.SetParent(null);

        yield return new WaitForSeconds(.25f);

        // Spawn Explosion at gameObject's position
        var explosion = Instantiate(explosionPrefab);
        // The explosion is placed on the collider's transform rather than the root.
        explosion.transform.position = collider.transform.position;
        explosion.transform.rotation = collider.transform.rotation;

        // Hide Model
        pivot.gameObject.SetActive(false);

        // Spawn "omnitrix energy"
        if (Player.instance.state.value != Player.State.Special)
        {
            // The energy coroutine is registered through CoroutineManager.Assign rather than mt,
            // so clearing mt in Delete does not touch it.
            var energy = Instantiate(EnemyManager.instance.omnitrixEnergyFXPrefab, pivot.position, EnemyManager.instance.omnitrixEnergyFXPrefab.transform.rotation);
            Messenger.Broadcast("EnergyGain");

            // Assign new movement sequence
            CoroutineManager.Assign(name + " omnitrix energy sequence", OmnitrixEnergySequence(energy));
        }

        yield return new WaitForSeconds(0.75f);

        Delete();
    }

    /// <summary>
    /// Flies the energy from its spawn point to the player's position captured at the start, over
    /// one second, then destroys it. The flag keeps the power gain to a single increment even
    /// though the callback runs many times.
    /// </summary>
    IEnumerator OmnitrixEnergySequence(ParticleSystem energy)
    {
        // Start move-to-player coroutine
        Vector3 origin = energy.transform.position;
        Vector3 destination = Player.instance.transform.position;
        Vector3 vToDestination = destination - origin;

        float duration = 1f;
        bool valueIncreased = false;

        yield return new ExecuteForSeconds(duration, t =>
        {
            energy.transform.position = origin + (vToDestination * Interpolate.EaseOutCubic(0, 1, t, duration));

            if (t > 0.55f && !valueIncreased)
            {
                Player.instance.power.value++;
                valueIncreased = true;
            }
        });

        Destroy(energy.gameObject);
    }

    /// <summary>
    /// Cleans up this enemies active coroutines then destroys its game object.
    /// </summary>
    public virtual void Delete()
    {
        // Tweens and both coroutine slots are cleared before destruction; Destroy is deferred to
        // the end of the frame, so OnDelete still runs on a live object.
        transform.DOKill();
        mt.value = null;
        takeDamageFXSequence.value = null;
        Destroy(gameObject);

        OnDelete?.Invoke();
    }

    /// <summary>
    /// Runs on destruction as well, which is how enemies leave EnemyManager's activeEnemies list.
    /// </summary>
    protected virtual void OnDisable()
    {
        //  This avoids a null reference exception when quitting the game while playing
        if (GameController.isQuitting) return;

        mt.value = null;
        GameController.state.values[GameController.State.End].OnEnter -= Delete;
        EnemyManager.instance.activeEnemies.Remove(this);
    }
}
