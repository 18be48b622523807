/*
 * Runs the hold-to-record step. OnRecordButtonDown checks that the character is unlocked, primes
 * the transform effect and asks the recorder to start. Only when the recorder reports success does
 * it switch to Record and set isRecording and isButtonHeld. Update advances the timer and calls
 * RecordingComplete, which stops the recorder and moves to Playback. OnStart and OnStop show or
 * hide the timer, toggle tracking assist, and start or clean up the transform effect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;
using Renneren.Budgie;
using Renneren.EventSystem;
using Gamelogic.Extensions;

namespace Renneren.Eltanix
{
    public class RecordState : BaseState
    {
        public Recorder videoRecorder;
        public Image timerFillImage;
        public MediaPlayer playbackMediaPlayer;
        public UserTrackingAssist userTrackingAssist;
        public LockIconController lockIcon;

        public Button[] selectButtons;
        public TransformEffect transformController;
        public CanvasGroup omnitrixCG;
        /// <summary>
        /// Set to true only inside the recorder's success callback, not when the button is pressed.
        /// </summary>
        public bool isRecording = false;
        public bool isButtonHeld = false;

        /// <summary>
        /// Seconds since recording began; reset to 0 when recording completes or on back.
        /// </summary>
        private float recordTimer = 0.0f;
        /// <summary>
        /// A release at or after minRecordTime ends the recording. With 10 and 12, a release at 11
        /// s stops at 11 s, while a release at 6 s is undone and the recording runs on to 12 s.
        /// </summary>
        public float minRecordTime = 10.0f;
        public float maxRecordTime = 12.0f;

        // Use this for initialization
        public override void OnStart()
        {
            base.OnStart ();
            foreach (Button button in selectButtons) { button.interactable = false; }
            transformController.StartSequence();
            userTrackingAssist.systemEnabled = true;
            timerFillImage.gameObject.SetActive(true);
        }

        // Update is called once per frame
        public override void OnUpdate()
        {
            // For example, 6 s of a 12 s maximum shows a half-filled timer.
            timerFillImage.fillAmount = recordTimer / maxRecordTime;
        }

        /// <summary>
        /// Unity's per-frame callback, which runs separately from the state machine's OnUpdate.
        /// </summary>
        private void Update ()
        {
            if (isRecording) { recordTimer += Time.deltaTime; }

            if (!isButtonHeld)
            {
                // A release before the minimum sets the held flag back to true on the next frame,
                // so an early release is ignored.
                if (recordTimer >= minRecordTime) { RecordingComplete(); }
                else { isButtonHeld = true; }
            }

            if (recordTimer >= maxRecordTime) { RecordingComplete(); }
			timerFillImage.fillAmount = recordTimer / maxRecordTime;
        }

        public override void OnStop ()
        {
            userTrackingAssist.systemEnabled = false;
            base.OnStop();
            timerFillImage.gameObject.SetActive(false);
            transformController.Cleanup();
        }

        void RecordingComplete ()
        {
            isRecording = false;
            // Zeroing the timer keeps both threshold checks from calling this again on the
            // following frames.
            recordTimer = 0.0f;
            videoRecorder.StopRecording ();
            Messenger.Broadcast ("StopRave");
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Playback;
        }

        public void OnBackButton ()
        {
            // The recorder is stopped only if it is running; the switch to Select happens either
            // way.
            if (isRecording)
            {
                isRecording = false;
                recordTimer = 0.0f;
                videoRecorder.StopRecording ();
            }
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Select;
            Messenger.Broadcast("OmniClick");
        }

        public void OnRecordButtonDown ()
        {
            if (DataCore.IsCharacterUnlocked(Singleton<CharacterManager>.Instance.currentCharacter))
            {
                if (isRecording == false)
                {
                    // Prime the transformController for when the recording actually starts. This way the processing happens while we're waiting for the video recording code to kick off
                    transformController.InitializeCharacter();

                    // Done runs later, when the recorder replies, so the state change and the
                    // flags wait for the result.
                    videoRecorder.StartRecording().Done((success) =>
                    {
                        if (success)
                        {
                            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Record;
                            Messenger.Broadcast ("OmniClick");
                            Messenger.Broadcast<float> ("MusicVolume", 0.0f);
                            Singleton<CharacterManager>.Instance.omnitrixManager.SetBranding();
                            Debug.Log ("BUTTON DOWN || " + Time.time);
                            isRecording = true;
                            // Setting held here means Update measures the release from the moment
                            // recording actually starts.
                            isButtonHeld = true;
                            
                            Singleton<RennerenMetrics>.Instance.LogRecordPressedAA();
                        }
                        else
                        {
                            // Undoes InitializeCharacter's material changes when recording could
                            // not start.
                            transformController.ResetCharacter();
                            Debug.Log ("Budgie reports recording failed");
                        }
                    });
                }
            }
            else
            {
                Debug.Log ("Character locked!");
                lockIcon.HighlightSequence();
                Messenger.Broadcast ("OmniGlitch");
            }
        }
        
        public void OnRecordButtonUp ()
        {
            Debug.Log ("BUTTON UP || " + Time.time);
            isButtonHeld = false;
        }
    }
}
