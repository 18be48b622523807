/*
 * State around the transform effect. Start caches the RecordState on the same object. OnStart
 * hides the characters, disables omnitrix input and enables tracking assist. OnStop disables
 * assist, hides the omnitrix UI and cleans up the effect one second later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Gamelogic.Extensions;

namespace Renneren.Eltanix
{
    public class TransformState : BaseState
    {
        public TransformEffect transformController;
        public CanvasGroup omnitrixCG;

        public UserTrackingAssist userTrackingAssist;

        RecordState recordState;

        public override void Start()
        {
            base.Start();
            recordState = GetComponent<RecordState>();
        }

        public override void OnStart()
        {
            base.OnStart();
            Singleton<CharacterManager>.Instance.HideCharacters();
            ToggleCanvasGroup(omnitrixCG, false);
        
            userTrackingAssist.systemEnabled = true;
        }

        public override void OnUpdate()
        {
        }

        public override void OnStop ()
        {
            userTrackingAssist.systemEnabled = false;
            base.OnStop();
            omnitrixCG.alpha = 0.0f;
            ToggleCanvasGroup(omnitrixCG, false);
            // Cleanup runs one second after OnStop through a DOTween delay, so the overlay and
            // starburst stay as they are for that second.
            DOTween.Sequence().SetDelay(1.0f).OnComplete(() =>
            {
                transformController.Cleanup();
            });
        }
    }
}
