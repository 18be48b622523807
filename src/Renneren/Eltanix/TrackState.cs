/*
 * State that shows the live video preview with face tracking. OnStart enables tracking assist,
 * makes the face and sub masks transparent at once, and enables the preview. OnStop turns tracking
 * assist off again. The play button moves to Instruct and the back button to Select, and each
 * broadcasts a click cue.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
    public class TrackState : BaseState
    {
        public VideoPreview videoPreview;
        public RennerenVisageTracker tracker;
        public GameObject characters;
        public CanvasGroup faceMaskCG;
        public CanvasGroup subMaskCG;
        public UserTrackingAssist userTrackingAssist;

        public bool trackingFailed = false;
        public bool alreadyFailed = false;

        public override void OnStart()
        {
            base.OnStart ();
            userTrackingAssist.systemEnabled = true;
            // A tween with zero duration sets the alpha to 0 immediately.
            faceMaskCG.DOFade(0.0f, 0.0f);
            subMaskCG.DOFade (0.0f, 0.0f);
            videoPreview.enabled = true;
        }
            
        public override void OnUpdate()
        {
        }	

        public override void OnStop ()
        {
            userTrackingAssist.systemEnabled = false;
            base.OnStop();
        }

        public void OnPlayButton ()
        {
            Gamelogic.Extensions.Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Instruct;
            Renneren.EventSystem.Messenger.Broadcast("OmniClick");
        }

        public void OnBackButton ()
        {
            Gamelogic.Extensions.Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Select;
            Renneren.EventSystem.Messenger.Broadcast("OmniClick");
        }
    }
}
