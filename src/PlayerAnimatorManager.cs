/*
 * Drives the player Animator from named Messenger events. Start subscribes one handler per event,
 * and each handler fires an Animator trigger. Some handlers pick a left or right variant from the
 * Player singleton's firingHand, and some act only for the current character.
 */
using UnityEngine;
using Renneren.EventSystem;

public class PlayerAnimatorManager : MonoBehaviour {

    public Animator anim;

    void Start () {
        Messenger.AddListener("PlayerIdle", HandlePlayerIdle);
        Messenger.AddListener("PlayerAttack", HandlePlayerAttack);
        Messenger.AddListener("PlayerDamage", HandlePlayerDamage);
        // PlayerCannonbolt lowers the hands and PlayerRevert raises them again.
        Messenger.AddListener("PlayerCannonbolt", HandlePlayerHandsDown);
        Messenger.AddListener("PlayerRevert", HandlePlayerHandsUp);

            Messenger.AddListener("PlayerAttackEnd", HandlePlayerAttackEnd);
        {
            Messenger.AddListener("PlayerSonic", HandlePlayerSonic);
            Messenger.AddListener("EnterFourarmsChargeLoop", HandleFourarmsChargeLoop);
        }
        {
            Messenger.AddListener("HeatblastAttackCharge", HandleHeatblastAttackCharge);
            Messenger.AddListener("HeatblastAttackRelease", HandleHeatblastAttackRelease);
        }
            
    }

    void HandleHeatblastAttackRelease()
    {
        // Reads firingHand when the event arrives, so the hand must already be set before
        // HeatblastAttackRelease is broadcast.
        anim.SetTrigger(PKit.Singleton<Player>.instance.firingHand == EquipItem.Hand.Left ? "AttackLeftRelease" : "AttackRightRelease");
    }

    void HandleHeatblastAttackCharge()
    {
        anim.SetTrigger(PKit.Singleton<Player>.instance.firingHand == EquipItem.Hand.Left ? "AttackLeftCharge" : "AttackRightCharge");
    }

    void HandlePlayerAttack()
    {
        // For Stinkfly, a pending AttackEnd trigger is cleared first so it cannot end the attack
        // that is about to start.
        if(PKit.Singleton<Player>.instance.character == Player.Character.Stinkfly)
            anim.ResetTrigger("AttackEnd");

        string trigger = PKit.Singleton<Player>.instance.firingHand == EquipItem.Hand.Left ? "AttackLeft" : "AttackRight";
        // For Fourarms, a pending Charging trigger is cleared so the charge loop does not take
        // over from the attack.
        if(PKit.Singleton<Player>.instance.character == Player.Character.Fourarms)
            anim.ResetTrigger("Charging");
        anim.SetTrigger(trigger);
    }

    void HandlePlayerIdle()
    {
        anim.ResetTrigger("Idle");
        anim.SetTrigger("Idle");
    }

    void HandlePlayerAttackEnd()
    {
        anim.ResetTrigger("AttackEnd");
        anim.SetTrigger("AttackEnd");
    }

    void HandlePlayerDamage()
    {
        anim.SetTrigger("Damage");
    }

    void HandlePlayerHandsDown()
    {
        anim.SetTrigger("HandsDown");
    }

    void HandlePlayerHandsUp()
    {
        anim.SetTrigger("HandsUp");
    }

    void HandlePlayerSonic()
    {
        // Sonic plays only for Fourarms; for any other character the event is ignored.
        if(PKit.Singleton<Player>.instance.character != Player.Character.Fourarms)
            return;
        anim.ResetTrigger("Sonic");
        anim.SetTrigger("Sonic");
    }

    void HandleFourarmsChargeLoop()
    {
        anim.ResetTrigger("Charging");
        anim.SetTrigger("Charging");
    }

}
