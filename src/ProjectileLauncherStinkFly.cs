/*
 * Two-mode launcher: a held pointer fills charge, and Release fires a single slimeball when charge
 * is below full or a slime stream when it is full. The stream enables a persistent projectile and
 * drains charge at one unit per second, so it lasts about as long as the charge took to build.
 * Each attack restarts charging if the pointer is still down. Hand effects are cleared by
 * DeactivateFX when charging starts, on release and when the stream ends.
 */
using UnityEngine;
using System.Collections;

public class ProjectileLauncherStinkFly : ProjectileLauncher {
    public Transform leftHand, rightHand;
    public Projectile_Persistent projectile;
    public GameObject fxObject;
    public GameObject leftFX, rightFX, fullChargeFX;
    public float initialLaunchDelay = 0.25f;
    bool recharging = false;
    public MinMaxEventFloat charge = new MinMaxEventFloat(0, DataCore.PlayerStats.stinkFly_MaxCharge, 0);

    void Awake()
    {
        charge.OnValueChanged += HandleChargeUpdated;
        // max is set again from the stat, overriding the value from the field initializer.
        charge.max = DataCore.PlayerStats.stinkFly_MaxCharge;
        charge.SetToMin();
    }

    // Use this for initialization
    void Start () {
        HandleChargeUpdated();
        projectile.damage = DataCore.PlayerStats.stinkFly_slimeStreamDamage;
        DeactivateFX();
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
        // PlayerAttackEnd is broadcast on every release, even one refused by the interval.
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttackEnd");
        if(Time.time - lastActivationTime > minActivationInterval) {
            Renneren.EventSystem.Messenger.Broadcast("HeroAttackCharge", charge.percentage);
            Renneren.EventSystem.Messenger.Broadcast("Release");
            // Only full charge selects the stream; with half charge, for example, a slimeball
            // fires and the rest of the charge is discarded.
            if(charge.percentage >= 1)
                currentSequence.value = SlimeStreamSequence(hand);
            else
                currentSequence.value = SlimeballSequence(hand);
            // Clears leftover effects now; the stream sequence switches on its own effect after
            // its launch delay.
            DeactivateFX();
            lastActivationTime = Time.time;
        }
    }

    IEnumerator ChargingSequence(Hand hand)
    {
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttackEnd");
        Renneren.EventSystem.Messenger.Broadcast("Charge");
        Transform handTransform = hand == Hand.Left ? leftHand.transform : rightHand.transform;
        projectile.gameObject.SetActive(false);
        DeactivateFX();
        // There is no pointer check here, so charge keeps filling after the pointer lifts until it
        // is full.
        while(charge.percentage < 1) {
            yield return null;
            charge.value += Time.deltaTime;
        }
    }

    void DeactivateFX()
    {
        leftFX.SetActive(false);
        rightFX.SetActive(false);
        fullChargeFX.SetActive(false);
    }

    IEnumerator SlimeballSequence(Hand hand)
    {
        inAttackSequence = true;

        Transform handTransform = hand == Hand.Left ? leftHand.transform : rightHand.transform;
        Renneren.EventSystem.Messenger.Broadcast("Release");
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttackEnd");
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttack");
        // Charge is emptied before launch, so the next charge starts from zero.
        charge.SetToMin();
        yield return new WaitForSeconds(initialLaunchDelay);
        LaunchProjectile(handTransform.position, handTransform.forward, DataCore.PlayerStats.stinkFly_slimeBallDamage);
        yield return new WaitForSeconds(initialLaunchDelay);
        inAttackSequence = false;

        Renneren.EventSystem.Messenger.Broadcast("PlayerAttackEnd");
        if(PKit.Singleton<Player>.instance.pointerDown)
            currentSequence.value = ChargingSequence(hand);
    }

    IEnumerator SlimeStreamSequence(Hand hand)
    {
        inAttackSequence = true;
        recharging = false;
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttack");
        yield return new WaitForSeconds(initialLaunchDelay);

        // A stream that still has full charge shows fullChargeFX; the per-hand effects are used
        // only if charge fell below full during the delay.
        if(charge.percentage >= 1)
            fullChargeFX.SetActive(true);
        else
        {
            switch(hand)
            {
                case Hand.Left:
                    leftFX.SetActive(true);
                    break;
                case Hand.Right:
                    rightFX.SetActive(true);
                    break;
            }
        }

        yield return new WaitForSeconds(0.1f);
        projectile.gameObject.SetActive(true);
        // For example, with a charge range of 0 to 3, a full stream drains over about 3 seconds
        // while the projectile deals damage.
        while(charge.percentage > 0) {
            yield return null;
            charge.value -= Time.deltaTime;
        }

        inAttackSequence = false;
        Renneren.EventSystem.Messenger.Broadcast("PlayerAttackEnd");
        projectile.gameObject.SetActive(false);
        DeactivateFX();

        if(PKit.Singleton<Player>.instance.pointerDown)
            currentSequence.value = ChargingSequence(hand);
    }

    public override void Reset()
    {
        Debug.Log("Stinkfly projectile launcher reset || " + Time.time);
        charge.SetToMin();
        inAttackSequence = false;
        Renneren.EventSystem.Messenger.Broadcast("Release");
        currentSequence.value = null;
    }
}
