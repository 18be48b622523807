/*
 * Plays back the recorder's latest clip and lets the user save it. OnStart shows an opaque loading
 * mask, disables Save, and hides the overlay and characters. It then plays at once if the preview
 * is ready, or else subscribes to OnPreviewReady. OnPreviewReady opens the file, enables Save, and
 * starts a coroutine that fades the mask once playback runs. OnStop closes the player, restores
 * music volume and drops any pending subscription.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Gamelogic.Extensions;
using Renneren.Budgie;
using Renneren.EventSystem;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
    public class PlaybackState : BaseState
    {

        public CanvasGroup omnitrixCG;
        public CanvasGroup saveModalCG;
        public Button saveButton;
        public CanvasGroup loadingMaskCG;
        public MediaPlayer playbackMediaPlayer;
        public Recorder videoRecorder;

        /// <summary>
        /// Set once a file is opened, and cleared by OnStop. While it is true, OnUpdate calls Play
        /// on every frame.
        /// </summary>
        public bool playbackStarted = false;

        bool eventSubscribed = false;
        // Use this for initialization
        public override void Start()
        {
            base.Start();
            InitializeChildren();
            playbackStarted = false;
        }

        /// <summary>
        /// Resets the children on each visit. The save modal is hidden, and the loading mask is
        /// opaque but never blocks raycasts, so touches pass through it.
        /// </summary>
        void InitializeChildren(){

            saveModalCG.alpha = 0;
            saveModalCG.blocksRaycasts = false;
            saveModalCG.interactable = false;

            loadingMaskCG.alpha = 1;
            loadingMaskCG.blocksRaycasts = false;
            loadingMaskCG.interactable = false;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Repeated here because Start runs only once, while OnStart runs on every entry.
            InitializeChildren();
            saveButton.interactable = false;

            //Check if budgie recording is ready.
            if (videoRecorder.GetIsPreviewReady())
            {
                //if it is, just get the path that you want and start playback.
                OnPreviewReady(videoRecorder.GetVideoFilePath());
            }
            else
            {
                //if it's not, register for the event and when ready, run playback.
                videoRecorder.OnPreviewReady += OnPreviewReady;
                eventSubscribed = true;
            }

            ToggleCanvasGroup(omnitrixCG, false);
            omnitrixCG.DOFade(0, 0);
            Singleton<CharacterManager>.Instance.HideCharacters();
        }

        void OnPreviewReady(string path)
        {
            //remove event, start playback, show hide save button, show overlay mask
            videoRecorder.OnPreviewReady -= OnPreviewReady;
            eventSubscribed = false;
            SetPreviewPath(path);
            saveButton.interactable = true;
            StartCoroutine(RevealMask());
        }

        void SetPreviewPath(string path)
        {
            // The last argument asks AVPro to start playing as soon as the file opens.
            playbackMediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, path, true);
            playbackStarted = true;

        }

        public override void OnUpdate()
        {
            if(playbackStarted){
                playbackMediaPlayer.Play();

            }
        }

        public override void OnStop()
        {
            base.OnStop();
            playbackMediaPlayer.Stop();
            playbackMediaPlayer.CloseVideo();
            playbackStarted = false;

            if(PlayerPrefsX.GetBool("musicEnabled", true)){
                Messenger.Broadcast<float>("MusicVolume", 100);
            }
            

            if (eventSubscribed)
            {
                videoRecorder.OnPreviewReady -= OnPreviewReady;
            }
            eventSubscribed = false;

            // An empty sequence with a 1 s delay acts as a timer that repeats the stop and close.
            DOTween.Sequence().SetDelay(1f).OnComplete(()=>{
                playbackMediaPlayer.Stop();
                playbackMediaPlayer.CloseVideo();
            });

        }

        public void OnSaveButton(){
            saveButton.interactable = false;
            // Save stays disabled while saving. On success it remains disabled, and the modal
            // blocks input while it fades in over 0.5 s, holds for 1 s and fades out. On failure
            // Save is re-enabled and a glitch event is broadcast.
            videoRecorder.SaveVideo().Done(isSaved =>{
                Debug.LogFormat("Video Saved: {0} in PlaybackState",isSaved);
                
                if(isSaved){
                    saveButton.interactable = false;
                    saveModalCG.blocksRaycasts = true;
                    saveModalCG.DOFade(1,.5f).OnComplete(()=>{
                        saveModalCG.DOFade(0,.5f).SetDelay(1).OnComplete(()=>{
                                saveModalCG.blocksRaycasts = false;
                        });
                    });
                    Messenger.Broadcast("OmniClick");
                    Singleton<RennerenMetrics>.Instance.LogSaveToDeviceAA();
                }
                else{
                    saveButton.interactable = true;
                    Messenger.Broadcast("OmniGlitch");
                }
            });
        }

        public void OnPlayButton(){
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Instruct;
            Messenger.Broadcast("OmniClick");
        }

        public void OnBackButton(){
            Singleton<StateManager>.Instance.stateMachine.CurrentState = StateManager.States.Select;
            Messenger.Broadcast("OmniClick");

            StartCoroutine(PauseResumeWwise());
        }

        IEnumerator PauseResumeWwise()
        {
            //pause sounds for a half second, resume sounds
            Messenger.Broadcast("SuspendAudioEngine");
            yield return new WaitForSeconds(0.5f);
            Messenger.Broadcast("ResumeAudioEngine");
        }

        IEnumerator RevealMask(){
            // Polls once per frame until the player reports playing. The mask then stays opaque 1
            // s more before its 0.5 s fade.
            while(!playbackMediaPlayer.Control.IsPlaying()){
                yield return new WaitForEndOfFrame();
            }

            DOTween.Sequence().SetDelay(1f).OnComplete(()=>{
                loadingMaskCG.DOFade(0, .5f);
            });
        }
    }
}
