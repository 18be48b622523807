/*
 * Instruction screen that runs the rotate hint and then starts the transition. It calls
 * LoadSequence when the device turns LandscapeLeft, X is pressed, or userTimeout seconds pass.
 * isLoading stops further checks after the first call, and OnStart resets the timer and the flag
 * on each visit.
 */
using DG.Tweening;
using UnityEngine;
using Renneren.EventSystem;

namespace Renneren.Eltanix
{
    public class InstructState : BaseState
    {
        public RotateAnimator rotateAnimator;
        public TransitionMaskController transitionMask;

        float timer = 0;
        bool isLoading = false;
        public float userTimeout = 4f;

        public override void OnStart()
        {
            base.OnStart();

            rotateAnimator.StartSequence();
            timer = 0;
            isLoading = false;
        }

        public override void OnUpdate()
        {
            if(!isLoading){
                if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.GetKeyDown(KeyCode.X)){
                    LoadSequence();
                }

                timer += Time.deltaTime;
                if(timer > userTimeout){
                    LoadSequence();
                }
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            // StopSequence lets the current rotate cycle finish without repeating it.
            rotateAnimator.StopSequence();
        }

        public void LoadSequence(){
            isLoading = true;
            transitionMask.TransitionSequence();
            Messenger.Broadcast("MenuMusicStart");
        }

    }
}
