/*
 * Base class for the UI states. Subclasses extend OnStart, OnUpdate and OnStop and call these base
 * versions. Start hides the state's CanvasGroup. OnStart shows it and turns face tracking on or
 * off to match usesTracking, and OnStop hides it again. Tracking is switched through the
 * StateManager singleton's visageTracker, and nothing happens when no tracker is set.
 */
using DG.Tweening;
using Gamelogic.Extensions;
using Renneren.Budgie;
using UnityEngine;
using RenderHeads.Media.AVProVideo;
using UnityEngine.UI;
using Visage;

namespace Renneren.Eltanix
{
    public class BaseState : MonoBehaviour
    {

        public bool usesTracking = false;

        public CanvasGroup myCG;

        public virtual void Awake()
        {
           
        }

		public virtual void Start()
		{
            Initialize();

		}

        public virtual void OnStart()
        {

            FadeIn();

            Debug.Log("StateStart: " + myCG.name + " || " + Time.time);
            ToggleTracking(usesTracking);
        }

        public virtual void ToggleTracking(bool state)
        {
            if(Singleton<StateManager>.Instance.visageTracker == null){
                return;
            }
            if (state)
            {
                Singleton<StateManager>.Instance.visageTracker.isTracking = true;
                
            }
            else
            {
                Singleton<StateManager>.Instance.visageTracker.isTracking = false;
                // Turning tracking off also forces the tracker's status to Off.
                Singleton<StateManager>.Instance.visageTracker.TrackerStatus = TrackStatus.Off;

            }
        }
        //called once per frame
        public virtual void OnUpdate()
        {

        }
        public virtual void OnStop()
        {
            FadeOut();
        }

        public void Initialize(){
            // Only this method checks for a missing myCG. FadeIn and FadeOut use it directly, so
            // OnStart and OnStop need it assigned.
            if(myCG != null){
                myCG.alpha = 0;
                ToggleCanvasGroup(myCG, false);
            }
        }

        public void FadeOut(){
            
            // Input is cut before alpha drops to 0.
            ToggleCanvasGroup(myCG, false);
            myCG.DOFade(0,0);

        }

        public void FadeIn(){
            // Interaction and raycasts are enabled only in the completion callback, after alpha
            // reaches 1.
            myCG.DOFade(1,0).OnComplete(()=>{
                ToggleCanvasGroup(myCG,true);

            });
        }

        public void ToggleCanvasGroup(CanvasGroup cg, bool state){
            
            cg.interactable = state;
            cg.blocksRaycasts = state;
        }

    }
}
