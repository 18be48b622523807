/*
 * Home menu state. On entry it hides the omnitrix overlay and disables userTrackingAssist. When a
 * SoundEventListener exists, it broadcasts menu music start, a volume taken from the saved
 * musicEnabled setting, and an audio unpause. While active it switches tracking off about once a
 * second. Its two buttons set the shared state machine to Select or Instruct, broadcast a click
 * and log a metric.
 */
using DG.Tweening;
using Gamelogic.Extensions;
using Renneren.AudioEvents;
using Renneren.Budgie;
using Renneren.EventSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
    public class HomeState : BaseState
    {

        public CanvasGroup omnitrixCG;
        public Recorder budgie;
        public UserTrackingAssist userTrackingAssist;

        float timer = 0;

        public override void OnStart()
        {
            base.OnStart();
            omnitrixCG.alpha = 0;
            ToggleCanvasGroup(omnitrixCG, false);

            userTrackingAssist.systemEnabled = false;

            if(FindObjectOfType<SoundEventListener>() != null){
                Messenger.Broadcast("MenuMusicStart");
                // GetBool falls back to true when the setting was never saved, so music plays at
                // volume 100 by default.
                Messenger.Broadcast<float>("MusicVolume", BoolToVol(PlayerPrefsX.GetBool("musicEnabled", true)));
                Messenger.Broadcast<bool>("PauseAudio", false);
            }
        }

        public override void OnUpdate()
        {
            // Frame time adds up until it passes 1 second, then tracking is switched off again and
            // the timer restarts. At 60 fps that is roughly every 60 frames.
            timer += Time.deltaTime;

            if(timer > 1){
                ToggleTracking(false);
                timer = 0;
            }
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        float BoolToVol(bool state){
            // Maps the flag to 100 when true and 0 when false.
            float volume = 0;

            if (state)
                volume = 100;

            return volume;
        }

        public void OnTransformButton(){
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Select;
            Messenger.Broadcast("OmniClick");
            Singleton<RennerenMetrics>.Instance.LogTransformPressedAA();
        }

        public void OnPlayButton(){
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Instruct;
            Messenger.Broadcast("OmniClick");
            Singleton<RennerenMetrics>.Instance.LogPlayGamePressedAA();
        }
    }
}
