/*
 * Charged fireball launcher. Activate starts a coroutine that waits out the activation interval,
 * spawns a projectile on the firing hand and grows its particles with charge while the pointer is
 * held. When the pointer lifts, a release coroutine detaches the projectile and sets its damage
 * from the charge. It also enables the projectile's movement and destroy behaviours, then restarts
 * charging if the pointer is down again. Release itself does nothing; firing follows the pointer
 * state.
 */
using UnityEngine;
using System.Collections;

public class ProjectileLauncherHeatblast : ProjectileLauncher {
    public Transform leftHand, rightHand;
    public Projectile chargingProjectile;
    public Vector3 flameRotation, flamePosition;
    public float initialLaunchDelay = 0.25f;
    public MinMaxEventFloat charge = new MinMaxEventFloat(0, DataCore.PlayerStats.heatBlast_chargeTime, 0);

    // Use this for initialization
    void Start () {
        charge.OnValueChanged += HandleChargeUpdated;
        charge.SetToMin();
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
    }

    IEnumerator ChargingSequence(Hand hand)
    {
        Renneren.EventSystem.Messenger.Broadcast("HeatblastAttackCharge");
        Renneren.EventSystem.Messenger.Broadcast("Charge");
        Transform handTransform = hand == Hand.Left ? leftHand.transform : rightHand.transform;

        // The interval counts from the last release, so a new fireball cannot appear before
        // minActivationInterval has passed.
        while(Time.time - lastActivationTime < minActivationInterval)
            yield return null;
        Debug.Log("Charging Sequence || " + Time.time);
        Projectile newProjectile = GameObject.Instantiate(projectilePrefab);
        newProjectile.transform.SetParent(handTransform);
        newProjectile.transform.position = handTransform.position;
        newProjectile.transform.forward = handTransform.forward;

        chargingProjectile = newProjectile;
        while(charge.percentage < 1 && PKit.Singleton<Player>.instance.pointerDown) {
            yield return null;
            charge.value += Time.deltaTime;
            // The prefab needs at least two particle systems; both sizes are recomputed each frame
            // from the percentage plus 0.25.
            ParticleSystem.MainModule module = newProjectile.particleSystems[0].main;
            module.startSizeMultiplier = charge.GetPercent(.25f + charge.percentage);
            ParticleSystem.MainModule module2 = newProjectile.particleSystems[1].main;
            module2.startSizeMultiplier = charge.GetPercent(.25f + charge.percentage);
        }
        
        // A full charge keeps the fireball on the hand until the pointer lifts.
        while(PKit.Singleton<Player>.instance.pointerDown)
            yield return null;
        currentSequence.value = ReleaseSequence(hand);
    }

    IEnumerator ReleaseSequence(Hand hand)
    {
        Debug.Log("Release Sequence || " + Time.time);
        inAttackSequence = true;
        Renneren.EventSystem.Messenger.Broadcast("HeatblastAttackRelease");
        Renneren.EventSystem.Messenger.Broadcast("HeroAttackCharge", charge.percentage);
        Renneren.EventSystem.Messenger.Broadcast("Release");

        lastActivationTime = Time.time;

        yield return new WaitForSeconds(0.25f);
        // Null when Reset ran or the projectile was destroyed during the wait; in that case
        // nothing is launched.
        if(chargingProjectile != null) { 
            // Damage is read from charge.percentage here, before SetToMin below clears it. The
            // fireball flies along the camera's forward, not the hand's.
            chargingProjectile.damage = DataCore.PlayerStats.heatBlast_AttackDamage.GetPercent(charge.percentage);
            chargingProjectile.transform.SetParent(PKit.Singleton<GameController>.instance.transform);
            chargingProjectile.GetComponent<MoveForward>().enabled = true;
            chargingProjectile.GetComponent<DestroyBehavior>().enabled = true;
            chargingProjectile.transform.forward = Camera.main.transform.forward;
        }

        // The time is stamped again after the 0.25 s wait, so the pause before recharging counts
        // from launch.
        lastActivationTime = Time.time;
        charge.SetToMin();
        chargingProjectile = null;
        inAttackSequence = false;
        while(Time.time - lastActivationTime < minActivationInterval)
            yield return null;
        if(PKit.Singleton<Player>.instance.pointerDown)
            currentSequence.value = ChargingSequence(PKit.Singleton<Player>.instance.firingHand);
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
