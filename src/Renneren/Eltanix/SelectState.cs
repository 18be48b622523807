/*
 * Runs the character selection screen. OnStart enables the select buttons, reloads the saved total
 * score, refreshes unlocks and characters, shows the video preview and omnitrix UI, starts menu
 * music, enables tracking assist, and restores the saved character. The button handlers step
 * between characters or return Home, and OnUpdate shows or hides the calibration UI each frame
 * from a debug option.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Renneren.EventSystem;
using Gamelogic.Extensions;

namespace Renneren.Eltanix
{
    public class SelectState : BaseState
    {
        public GameObject videoPreview;
        public CanvasGroup subMaskCG;
        public CanvasGroup omnitrixCG;
        public UserTrackingAssist userTrackingAssist;

        public Button[] selectButtons;
        public GameObject calibrationUI;

        // Use this for initialization
        public override void OnStart()
        {
            base.OnStart();
            foreach (Button button in selectButtons) { button.interactable = true; }

            // PlayerPrefs.GetInt returns 0 when the key is absent.
            DataCore.totalScore = PlayerPrefs.GetInt("totalScore");
            DataCore.UpdateUnlockValues();
            Singleton<CharacterManager>.Instance.InitializeCharacters();

            videoPreview.SetActive (true);
            subMaskCG.DOFade(0.0f, 0.5f);
            omnitrixCG.alpha = 1.0f;
            ToggleCanvasGroup(omnitrixCG, true);
            Messenger.Broadcast("MenuMusicStart");

            userTrackingAssist.systemEnabled = true;
            
            // One is subtracted before calling NextCharacter. If NextCharacter advances by one,
            // the saved character ends up selected; with no saved value the index starts at -1.
            Singleton<CharacterManager>.Instance.currentCharacter = PlayerPrefs.GetInt("currentCharacter") - 1;
            Singleton<CharacterManager>.Instance.NextCharacter();
        }

        public override void OnUpdate()
        {
            // The calibration UI follows the debug option on every frame, not only when this state
            // starts.
            calibrationUI.SetActive (SROptions.Current.CalibrationUI);
        }

        public override void OnStop ()
        {
            userTrackingAssist.systemEnabled = false;
            // The sub mask fades back in over 0.5 s as the state is left.
            subMaskCG.DOFade(1.0f, 0.5f);
            base.OnStop();
        }

        public void OnTransformButtion ()
        {
        }

        public void OnPreviousButton ()
        {
            Singleton<CharacterManager>.Instance.PreviousCharacter();
            Messenger.Broadcast("OmniSelect");
        }

        public void OnNextButton ()
        {
            Singleton<CharacterManager>.Instance.NextCharacter();
            Messenger.Broadcast("OmniSelect");
        }
        
        public void OnBackButton ()
        {
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Home;
            Messenger.Broadcast("OmniClick");
        }
    }
}
