/*
 * Punch-or-thunderclap launcher. Activate starts a charging coroutine that fills charge while the
 * pointer is held and calls Release once it lifts. Release punches the enemy under the camera's
 * aim when charge is below full. At full charge it does a thunderclap that briefly enables the
 * persistent projectile and sonic effect. Each attack sets its own minActivationInterval and
 * inAttackSequence, which gate Activate and Release, then hands off to a one-frame sequence that
 * restarts charging if the pointer is still down.
 */
using UnityEngine;
using System.Collections;

public class ProjectileLauncherFourArms : ProjectileLauncher
{
    public Transform leftHand, rightHand;
    public Projectile_Persistent projectile;
    public GameObject fxObject;
    public FourArmsSonicFxManager sonicFX;
    public float thunderclapAnimationDelay = 1.05f;
    public float minPunchDotProduct = 0.99f;
    public float minPunchInterval = 0.75f;
    public float minClapInterval = 2.25f;
    public MinMaxEventFloat charge = new MinMaxEventFloat(0, DataCore.PlayerStats.fourArms_ChargeTime, 0);

    void HandleChargeUpdated()
    {
        if(floatAction != null)
            floatAction(charge.percentage);
    }

    // Use this for initialization
    void Start()
    {
        // The persistent projectile stays in the scene and is only switched on during a
        // thunderclap; its damage is set once here.
        projectile.damage = DataCore.PlayerStats.fourArms_ThunderclapDamage;
        projectile.gameObject.SetActive(false);
        charge.OnValueChanged += HandleChargeUpdated;
        charge.SetToMin();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        GameController.state.OnChanged += HandleGameStateChanged;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        GameController.state.OnChanged -= HandleGameStateChanged;
    }

    void HandleGameStateChanged(GameController.State newState)
    {
        switch(newState)
        {
            case GameController.State.Start:
                break;
            case GameController.State.Play:
                break;
            case GameController.State.End:
                // At game end a held pointer is released through the normal Release path, which
                // resolves the pending charge. The pointer is then marked up so the charging loop
                // stops.
                if(PKit.Singleton<Player>.instance.pointerDown)
                {
                    Release(PKit.Singleton<Player>.instance.firingHand);
                    PKit.Singleton<Player>.instance.pointerDown = false;
                }
                break;
        }
    }

    Enemy GetTargetedEnemy()
    {
        Enemy result = default(Enemy);
        RaycastHit hit;
        // The mask holds only the Enemy layer, and the ray runs 99 units along the main camera's
        // forward. The result stays null when nothing is hit or the hit object has no Enemy
        // parent.
        int layerMask = 1 << LayerMask.NameToLayer("Enemy");
        if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 99, layerMask))
            result = hit.collider.gameObject.GetComponentInParent<Enemy>();
        return result;
    }

    public override void Activate(Hand hand)
    {
        // Charge is cleared on every press, even one refused by the interval or by an attack in
        // progress.
        charge.SetToMin();

        if(Time.time - lastActivationTime > minActivationInterval && !inAttackSequence)
        {
            Debug.Log("Four Arms Activate || " + Time.time);
            currentSequence.value = ChargingSequence(hand);
        }
    }

    IEnumerator ChargingSequence(Hand hand)
    {
        sonicFX.Deactivate();
        projectile.gameObject.SetActive(false);
        // Waits out whatever is left of the interval since the last attack before charging begins.
        while(Time.time - lastActivationTime < minActivationInterval)
            yield return null;
        
        Renneren.EventSystem.Messenger.Broadcast("EnterFourarmsChargeLoop");
        Transform handTransform = hand == Hand.Left ? leftHand.transform : rightHand.transform;
        Renneren.EventSystem.Messenger.Broadcast("Charge");
        while(charge.percentage < 1 && PKit.Singleton<Player>.instance.pointerDown)
        {
            yield return null;
            charge.value += Time.deltaTime;
        }
        // After full charge, holds here until the pointer lifts, so Release happens on button up.
        while(PKit.Singleton<Player>.instance.pointerDown)
            yield return null;
        
        Release(hand);
    }

    IEnumerator PunchSequence(Hand hand, Enemy enemy = null)
    {
        
        Debug.Log("Beginning of punch: " + PKit.Singleton<Player>.instance.pointerDown + " || " + Time.time);
        inAttackSequence = true;
        // Punch and clap each overwrite minActivationInterval, so the wait before the next action
        // depends on which attack came last: by default 0.75 s after a punch and 2.25 s after a
        // clap.
        minActivationInterval = minPunchInterval;
        lastActivationTime = Time.time;
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttack");

        // Damage lands 0.25 s after the attack broadcast; hitFX spawns only while the enemy still
        // has health.
        yield return new WaitForSeconds(.25f);

        Debug.Log("Should be damaging enemy || " + Time.time);
        if(enemy != null)
        {
            if(enemy.healthStatus.health.value > 0 && projectile.hitFX)
                GameObject.Instantiate(projectile.hitFX, 
                    enemy.collider.transform.position + 
                    enemy.transform.forward * 2.0f + 
                    Random.onUnitSphere * 0.1f, 
                    transform.rotation);
            enemy.healthStatus.health.value -= DataCore.PlayerStats.fourArms_PunchDamage;
        }
        inAttackSequence = false;
        
        Debug.Log("End of punch pointer down: " + PKit.Singleton<Player>.instance.pointerDown + " || " + Time.time);
        currentSequence.value = ReleaseSequence();
    }

    IEnumerator ThunderclapSequence()
    {
        inAttackSequence = true;
        minActivationInterval = minClapInterval;
        lastActivationTime = Time.time;

        Renneren.EventSystem.Messenger.Broadcast("PlayerSonic");
        // In the Special state the clap stops right after the broadcast and the projectile stays
        // off.
        if(PKit.Singleton<Player>.instance.state.value == Player.State.Special)
        {
            inAttackSequence = false;
            yield break;
        }
        projectile.gameObject.SetActive(true);

        sonicFX.Activate();
        yield return new WaitForSeconds(1.0f);
        inAttackSequence = false;
        sonicFX.Deactivate();
        projectile.gameObject.SetActive(false);
        currentSequence.value = ReleaseSequence();
    }

    public override void Release(Hand hand)
    {
        // For example, after a punch starting at t=10 with the 0.75 s interval, a release at
        // t=10.5 is ignored.
        if(Time.time - lastActivationTime < minActivationInterval || inAttackSequence)
            return;
        // Charge is broadcast and tested before SetToMin clears it below.
        Renneren.EventSystem.Messenger.Broadcast("HeroAttackCharge", charge.percentage);
        Renneren.EventSystem.Messenger.Broadcast("Release");

        if(charge.percentage < 1)
            currentSequence.value = PunchSequence(hand, GetTargetedEnemy());
        else
            currentSequence.value = ThunderclapSequence();

        lastActivationTime = Time.time;
        charge.SetToMin();
    }

    IEnumerator ReleaseSequence()
    {
        yield return null;
        Debug.Log("Release Sequence pointer down: " + PKit.Singleton<Player>.instance.pointerDown + " || " + Time.time);
        if(PKit.Singleton<Player>.instance.pointerDown)
            currentSequence.value = ChargingSequence(PKit.Singleton<Player>.instance.firingHand);
    }

    public override void Reset()
    {
        charge.SetToMin();
        inAttackSequence = false;
        Renneren.EventSystem.Messenger.Broadcast("Release");
        currentSequence.value = null;
    }
}
