/*
 * Charge-and-burst launcher. Activate starts a coroutine that fills charge frame by frame.
 * Release, once the activation interval has passed, replaces it with a burst that spends the
 * charge shard by shard. Charge changes are forwarded as a percentage through the shared
 * floatAction, and a burst restarts charging if the pointer is still held.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.Events;

public class ProjectileLauncherDiamondhead : ProjectileLauncher {

    public Transform leftHand, rightHand;
    public float shardInterval = 0.1f;
    public float initialLaunchDelay = 0.25f;
    public MinMaxEventFloat charge = new MinMaxEventFloat(0, DataCore.PlayerStats.diamondhead_chargeTime, 0);
    private Projectile chargingProjectile = null;

    void Awake()
    {
        charge.OnValueChanged += HandleChargeUpdated;
        charge.SetToMin();
    }

    // Use this for initialization
    void Start () {
        HandleChargeUpdated();
	}

    void HandleChargeUpdated()
    {
        if(floatAction != null)
            floatAction(charge.percentage);
    }

    public override void Activate(Hand hand)
    {
        currentSequence.value = ChargingSequence(hand);
    }

    public override void Release(Hand hand)
    {
        // Release repeats the base interval check inline and stamps the time itself, because
        // Activate here does not call the base method.
        if(Time.time - lastActivationTime > minActivationInterval) {
            currentSequence.value = DiamondShardSequence(hand);
            lastActivationTime = Time.time;
        }
    }

    IEnumerator ChargingSequence(Hand hand)
    {
        Transform handTransform = hand == Hand.Left ? leftHand.transform : rightHand.transform;

        Renneren.EventSystem.Messenger.Broadcast("Charge");
        // Adds elapsed frame time to the raw value and stops when the percentage reaches 1; the
        // coroutine then ends and the charge is kept.
        while(charge.percentage < 1) {

            yield return null;
            charge.value += Time.deltaTime;
        }
    }

    protected override void LaunchProjectile(Vector3 origin, Vector3 direction, float damage)
    {
        base.LaunchProjectile(origin, direction, damage);
    }

    IEnumerator DiamondShardSequence(Hand hand)
    {
        Transform handTransform = hand == Hand.Left ? leftHand.transform : rightHand.transform;
        // The charge level is broadcast before the loop drains it.
        Renneren.EventSystem.Messenger.Broadcast("HeroAttackCharge", charge.percentage);
        Renneren.EventSystem.Messenger.Broadcast("Release");
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttack");

        yield return new WaitForSeconds(initialLaunchDelay);
        Vector3 recoil = Vector3.zero;
        // A do-while, so at least one shard fires even at zero charge. With a step of 0.25 from
        // full charge, the percentage drops to 0.75, 0.5, 0.25 and 0, launching one shard each
        // time, four in all.
        do { 
            
            charge.SetToPercent(charge.percentage - DataCore.PlayerStats.diamondhead_chargePerShard);
            LaunchProjectile(handTransform.position, (handTransform.forward + recoil).normalized, DataCore.PlayerStats.diamondhead_AttackDamage);
            // Recoil builds up along the hand's up axis, so each later shard is aimed a little
            // further up than the last.
            recoil += handTransform.up * DataCore.PlayerStats.diamondhead_recoilAmount;
            yield return new WaitForSeconds(shardInterval);
        }while(charge.percentage > 0);
        charge.SetToMin();
        if(PKit.Singleton<Player>.instance.pointerDown)
            currentSequence.value = ChargingSequence(hand);
    }

    public override void Reset()
    {
        charge.SetToMin();
        inAttackSequence = false;
        if(chargingProjectile != null)
        {
            GameObject.Destroy(chargingProjectile.gameObject);
            Renneren.EventSystem.Messenger.Broadcast("Release");
        }
        chargingProjectile = null;
        currentSequence.value = null;
    }
}
