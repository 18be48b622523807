/*
 * Turns named game messages into Wwise calls. Awake subscribes one handler per message. Each
 * handler then does one of four things: posts a Wwise event (usually with the same name), writes a
 * float argument into a global RTPC, sets the hero switch, or suspends or wakes the sound engine.
 * Most events are posted on this listener's own game object, but enemy death and idle sounds are
 * posted on the enemy object sent with the message. The only state kept between calls is the
 * toggle that alternates the two tracking music variants.
 */
using UnityEngine;
using Renneren.EventSystem;
using static Player;

namespace Renneren.AudioEvents
{
    /// <summary>
    /// SoundEventListener contains callback methods for game events that require
    /// audio feedback to the player. It registers these callbacks with the Messenger class.
    /// </summary>
    public class SoundEventListener : MonoBehaviour
    {
        /// <summary>
        /// Used only by OnTrackingMusicStart. It lives on this component, so it starts at false
        /// again whenever a new listener is created.
        /// </summary>
        bool trackingMusicStateToggle;


        //PURPOSE: Called when the Unity scne starts.
        private void Awake()
        {
            //Add listeners for global events
            Messenger.AddListener<float>("MusicVolume", ChangeMusicVolume, true);
            Messenger.AddListener<float>("SFXVolume", ChangeSFXVolume, true);

            Messenger.AddListener<float>("HeroAttackCharge", OnHeroAttackCharge, true);
            Messenger.AddListener<float>("Health", OnHealthChange, true);

            Messenger.AddListener<bool>("PauseAudio", OnPauseAudio, true);
            // The hero message carries a Character value, which OnSwitchCurrentHero maps onto the
            // CurrentHero switch of this object.
            Messenger.AddListener<Character>("SwitchCurrentHero", OnSwitchCurrentHero, true);
            Messenger.AddListener("MenuMusicStart", OnMenuMusicStart, true);
            Messenger.AddListener("TrackingMusicStart", OnTrackingMusicStart, true);
            // The CombatMusicStart message is handled by OnFightMusicStart, which still posts the
            // event named CombatMusicStart.
            Messenger.AddListener("CombatMusicStart", OnFightMusicStart, true);
            Messenger.AddListener("ScoreMusicStart", OnScoreMusicStart, true);
            Messenger.AddListener("EnergyGain", OnEnergyGain, true);
            Messenger.AddListener("LowHealthStart", OnLowHealthStart, true);
            Messenger.AddListener("LowHealthStop", OnLowHealthStop, true);
            Messenger.AddListener("OmniGlitch", OnOmniGlitch, true);
            Messenger.AddListener("RadarWarningStart", OnRadarWarningStart, true);
            Messenger.AddListener("RadarWarningStop", OnRadarWarningStop, true);
            Messenger.AddListener("SuperReady", OnSuperReady, true);
            Messenger.AddListener("OmniSelect", OnOmniSelect, true);
            Messenger.AddListener("OmniClick", OnOmniClick, true);
            Messenger.AddListener("OmniTransform", OnOmniTransform, true);
            Messenger.AddListener("OmniTransformDissolve", OnOmniTransformDissolve, true);

            Messenger.AddListener("ScoreStart", OnScoreStart, true);
            Messenger.AddListener("ScoreStop", OnScoreStop, true);
            Messenger.AddListener("PlayRave", OnPlayRave, true);
            Messenger.AddListener("StopRave", OnStopRave, true);

            //Enemy audio
                        
            //Drone
            Messenger.AddListener<GameObject>("DroneDeath", OnDroneDeath, true);
            Messenger.AddListener("DroneHit", OnDroneHit, true);
            // Death and idle messages carry the enemy's GameObject so their sound is emitted from
            // that enemy. The other enemy messages carry no payload and sound from the listener.
            Messenger.AddListener<GameObject>("DroneIdle", OnDroneIdle, true);
            // The laser message names differ from their handler names (open maps to
            // OnDroneSpawnWeapon), but each handler posts the event named after the message.
            Messenger.AddListener("DroneLaserOpen", OnDroneSpawnWeapon, true);
            Messenger.AddListener("DroneLaserClose", OnDroneRetractWeapon, true);
            Messenger.AddListener("DroneLaserFire", OnDroneLaser, true);
            Messenger.AddListener("DronePunch", OnDronePunch, true);

            //Zombozo
            Messenger.AddListener<GameObject>("ZombozoDeath", OnZombozoDeath, true);
            Messenger.AddListener("ZombozoHit", OnZombozoHit, true);
            Messenger.AddListener<GameObject>("ZombozoIdle", OnZombozoIdle, true);
            // Handled by OnZombozoBite, which still posts the ZombozoMouthClose event.
            Messenger.AddListener("ZombozoMouthClose", OnZombozoBite, true);
            Messenger.AddListener("ZombozoSpawnDrone", OnZombozoSpawnDrone, true);
            Messenger.AddListener("Charge", OnHeroCharge, true);
            Messenger.AddListener("Release", OnHeroRelease, true);
            Messenger.AddListener("Hit", OnHeroHit, true);

            Messenger.AddListener("Cannonbolt", OnCannonbolt, true);

            Messenger.AddListener("SnapchatStart", OnSnapchatStart, true);
            Messenger.AddListener("SnapchatStop", OnSnapchatStop, true);

            // Posted as one Wwise event, so which sounds stop is decided by that event's actions,
            // not by this code.
            Messenger.AddListener("StopAllExceptMusic", OnStopAllExceptMusic, true);

            // These two messages act on the whole sound engine rather than posting events.
            Messenger.AddListener("SuspendAudioEngine", OnSuspendAudioEngine, true);
            Messenger.AddListener("ResumeAudioEngine", OnResumeAudioEngine, true);
        }

        private void OnOmniTransform()
        {
            // Events without a payload are posted on the listener's own object, so they share its
            // position and any switch set on it, such as CurrentHero.
            AkSoundEngine.PostEvent("OmniTransform", this.gameObject);
        }

        private void OnOmniTransformDissolve()
        {
            print("dissolving");
            AkSoundEngine.PostEvent("OmniTransformDissolve", this.gameObject);
        }

        private void OnOmniClick()
        {
            AkSoundEngine.PostEvent("OmniClick", this.gameObject);
        }

        private void OnOmniSelect()
        {
            AkSoundEngine.PostEvent("OmniSelect", this.gameObject);
        }

        private void OnSuperReady()
        {
            AkSoundEngine.PostEvent("SuperReady", this.gameObject);
        }

        private void OnRadarWarningStart()
        {
            AkSoundEngine.PostEvent("RadarWarningStart", this.gameObject);
        }

        private void OnRadarWarningStop()
        {
            AkSoundEngine.PostEvent("RadarWarningStop", this.gameObject);
        }

        private void OnOmniGlitch()
        {
            AkSoundEngine.PostEvent("OmniGlitch", this.gameObject);
        }

        private void OnLowHealthStart()
        {
            AkSoundEngine.PostEvent("LowHealthStart", this.gameObject);
        }

        private void OnLowHealthStop()
        {
            AkSoundEngine.PostEvent("LowHealthStop", this.gameObject);
        }
       
        private void OnEnergyGain()
        {
            AkSoundEngine.PostEvent("EnergyGain", this.gameObject);
        }

        private void OnScoreStop()
        {
            AkSoundEngine.PostEvent("ScoreStop", this.gameObject);
        }

        private void OnScoreStart()
        {
            AkSoundEngine.PostEvent("ScoreStart", this.gameObject);
        }

        private void OnPlayRave()
        {
            AkSoundEngine.PostEvent("PlayRave", this.gameObject);
        }

        private void OnStopRave()
        {
            AkSoundEngine.PostEvent("StopRave", this.gameObject);
        }

        private void OnDroneDeath(GameObject toDie) //using gameObject in place of "this" allows for despawn after death animation completes
        {
            // Tying the event to the dying enemy's object makes it play from that enemy rather
            // than from the listener.
            AkSoundEngine.PostEvent("DroneDeath", toDie);
        }

        private void OnDroneHit()
        {
            AkSoundEngine.PostEvent("DroneHit", this.gameObject);
        }

        private void OnDroneIdle(GameObject spawnedEnemy)
        {
            // Each spawned drone gets its own idle event on its own object, so the idle sounds of
            // several drones run independently.
            AkSoundEngine.PostEvent("DroneIdle", spawnedEnemy);
        }

        private void OnDroneSpawnWeapon()
        {
            AkSoundEngine.PostEvent("DroneLaserOpen", this.gameObject);
        }

        private void OnDroneRetractWeapon()
        {
            AkSoundEngine.PostEvent("DroneLaserClose", this.gameObject);
        }

        private void OnDroneLaser()
        {
            AkSoundEngine.PostEvent("DroneLaserFire", this.gameObject);
        }

        private void OnDronePunch()
        {
            AkSoundEngine.PostEvent("DronePunch", this.gameObject);
        }

        private void OnZombozoDeath(GameObject toDie) //using gameObject in place of "this" allows for despawn after death animation completes
        {
            AkSoundEngine.PostEvent("ZombozoDeath", toDie);
        }

        private void OnZombozoHit()
        {
            AkSoundEngine.PostEvent("ZombozoHit", this.gameObject);
        }

        private void OnZombozoBite()
        {
            AkSoundEngine.PostEvent("ZombozoMouthClose", this.gameObject);
        }

        private void OnZombozoSpawnDrone()
        {
            AkSoundEngine.PostEvent("ZombozoSpawnDrone", this.gameObject);
        }

        private void OnZombozoIdle(GameObject spawnedEnemy)
        {
            // Like the drone idle sound, this plays on the spawned enemy's own object.
            AkSoundEngine.PostEvent("ZombozoIdle", spawnedEnemy);
        }

        private void OnHeroCharge()
        {
            AkSoundEngine.PostEvent("Charge", this.gameObject);
        }

        private void OnHeroRelease()
        {
            AkSoundEngine.PostEvent("Release", this.gameObject);
        }

        private void OnHeroHit()
        {
        }

        private void OnCannonbolt()
        {
            AkSoundEngine.PostEvent("Cannonbolt", this.gameObject);
        }

        private void OnSnapchatStart()
        {
            AkSoundEngine.PostEvent("SnapchatStart", this.gameObject);
        }

        private void OnSnapchatStop()
        {
            AkSoundEngine.PostEvent("SnapchatStop", this.gameObject);
        }

        private void ChangeMusicVolume(float newVolume)
        {
            // SetRTPCValue with no game object sets the parameter globally, so it applies to every
            // emitter. The value is passed unchanged: a message carrying 0.5 writes 0.5.
            AkSoundEngine.SetRTPCValue("MusicVolume", newVolume);
        }

        private void ChangeSFXVolume(float newVolume)
        {
            AkSoundEngine.SetRTPCValue("SFXVolume", newVolume);
        }

        private void OnHealthChange(float level)
        {
            // Health is also a global RTPC. The low-health cues are separate start and stop events
            // handled above.
            AkSoundEngine.SetRTPCValue("Health", level);
        }

        private void OnHeroAttackCharge(float charge)
        {
            AkSoundEngine.SetRTPCValue("HeroAttackCharge", charge);
        }

        private void OnPauseAudio(bool pause)
        {
            // Pause is written as an RTPC rather than by stopping events: true writes 1 and false
            // writes 0. What that value does is left to the Wwise project.
            if (pause)
            {
                AkSoundEngine.SetRTPCValue("PauseTween", 1f);//stops tweenable objects
            }
            else
            {
                AkSoundEngine.SetRTPCValue("PauseTween", 0f);//resumes audio
            }
        }

        private void OnSwitchCurrentHero(Character newHero)
        {
            // Only the four listed characters change the switch. Any other Character value leaves
            // the switch previously set on this object unchanged.
            switch (newHero)
            {
                case Character.Diamondhead:
                    AkSoundEngine.SetSwitch("CurrentHero", "Diamondhead", this.gameObject);
                    break;
                case Character.Heatblast:
                    AkSoundEngine.SetSwitch("CurrentHero", "Heatblast", this.gameObject);
                    break;
                case Character.Stinkfly:
                    AkSoundEngine.SetSwitch("CurrentHero", "Stinkfly", this.gameObject);
                    break;
                case Character.Fourarms:
                    AkSoundEngine.SetSwitch("CurrentHero", "Fourarms", this.gameObject);
                    break;
                default:
                    break;
            }
        }

        private void OnMenuMusicStart()
        {
            AkSoundEngine.PostEvent("MenuMusicStart", this.gameObject);
        }

        private void OnTrackingMusicStart()
        {
            // With the toggle starting false, the first call posts TrackingMusicStart2, the second
            // TrackingMusicStart1, and the third TrackingMusicStart2 again.
            if (trackingMusicStateToggle)
            {
                AkSoundEngine.PostEvent("TrackingMusicStart1", this.gameObject);
            }
            else
            {
                AkSoundEngine.PostEvent("TrackingMusicStart2", this.gameObject);
            }

            // Flipped after posting so the next message picks the other variant.
            trackingMusicStateToggle = !trackingMusicStateToggle;
        }

        private void OnFightMusicStart()
        {
            AkSoundEngine.PostEvent("CombatMusicStart", this.gameObject);
        }

        private void OnScoreMusicStart()
        {
            AkSoundEngine.PostEvent("ScoreMusicStart", this.gameObject);
        }

        private void OnStopAllExceptMusic()
        {
            AkSoundEngine.PostEvent("StopAllExceptMusic", this.gameObject);
        }

        private void OnSuspendAudioEngine()
        {
            // Suspends the whole sound engine, independent of any event or RTPC.
            AkSoundEngine.Suspend();
        }

        private void OnResumeAudioEngine()
        {
            // The engine is woken first, then RenderAudio is called so the commands queued while
            // suspended are processed right away.
            AkSoundEngine.WakeupFromSuspend();
            AkSoundEngine.RenderAudio();
        }

        private void OnApplicationPause(bool pause)
        {
        }
    }
}
