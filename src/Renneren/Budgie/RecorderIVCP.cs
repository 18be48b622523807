/*
 * Records the chosen camera's output with the iVidCapPro plugin while a looping microphone clip
 * captures audio, and can then copy the video to the photo library. Start attaches the video,
 * audio and edit components to the camera and registers the callbacks, so it must run before
 * StartRecording. StopRecording ends the microphone capture, saves the clip and closes the
 * session. The session-complete callback then raises OnPreviewReady with the cached .mov path.
 * SaveVideo returns a pending promise that a coroutine settles by polling the flag set in
 * HandleEditNotification.
 */
using System;
using System.IO;
using System.Timers;
using RSG;
using SRDebugger.Services;
using SRF;
using UnityEngine;

namespace Renneren.Budgie
{
    public class RecorderIVCP : MonoBehaviour, IBudgieRecorder
    {
        private iVidCapPro vr;
        private iVidCapProEdit vedit;

        public Camera targetCamera;
        private AudioClip tempMicrophoneClip;

        private string videoFilename = "Ben10VideoCache";
        public event Recorder.PreviewReady OnPreviewReady;

        /// <summary>
        /// Null means a gallery save is in progress. The coroutine waits while the flag is null and
        /// resolves true only when it holds true.
        /// </summary>
        private bool? videoSavedToGallery = false;

        public void OpenVideo()
        {
            Handheld.PlayFullScreenMovie("file://" + GetVideoFilePath());
        }

        public IPromise<bool> StartRecording()
        {
            int widtheqHeight = Screen.width;
            int heightCutForNotch = Screen.height;

            // values 1080, 1920 specifically chosen to trigger a downsizing of high-res screens 
            // because on some recording shutdown I have seen "[InstrumentCaptureRecord] Failed upgrading pixel buffer attachment type, error: -6660"
            int maxWidth = 1080;
            int maxHeight = 1920;

            // Scaling applies only when either dimension is over its limit. The height is then set
            // to 1920, or lower if the width would exceed 1080, and the width follows the aspect
            // ratio, rounded up but no more than 1080. For a 1440x2960 screen
            // the ratio is about 0.486, so the capture size becomes 935x1920.
            if (widtheqHeight > maxWidth || heightCutForNotch > maxHeight)
            {
                float screenAspectRatio = (float)widtheqHeight / (float)heightCutForNotch;
                heightCutForNotch = Mathf.Min(maxHeight, Mathf.FloorToInt(maxWidth / screenAspectRatio));
                widtheqHeight = Mathf.Min(maxWidth, Mathf.CeilToInt(heightCutForNotch * screenAspectRatio));
            }

            // This needs at least one microphone device. The clip loops over 100 seconds at the
            // output sample rate, so a longer recording overwrites the start of the clip.
            tempMicrophoneClip = Microphone.Start(Microphone.devices[0], true, 100, AudioSettings.outputSampleRate);
            var result = vr.BeginRecordingSession(videoFilename,
                widtheqHeight,
                heightCutForNotch,
                30,
                iVidCapPro.CaptureAudio.RealtimeMix,
                iVidCapPro.CaptureFramerateLock.NoFramerateLock);

            // The promise resolves at once and carries only whether the session began.
            var passed = result.Equals(iVidCapPro.SessionStatusCode.Success);            
            return Promise<bool>.Resolved(passed);
        }

        public bool StopRecording()
        {
            Microphone.End(Microphone.devices[0]);
            var success = SavWav.Save("microphone.wav", tempMicrophoneClip);

            Debug.Log("WAV FILE EXISTS: ");
            Debug.Log(File.Exists(Path.Combine(Application.persistentDataPath, "microphone.wav")));

            vr.SetDebug(true);

            int frameCount;
            bool passed;

            var ttemppath = Path.Combine(Application.streamingAssetsPath, "rave.mp3");
            // If rave.mp3 exists in streaming assets, the session ends by mixing that file and
            // microphone.wav into the video. Otherwise it ends with the captured audio only. Both
            // branches request the Library disposition.
            if (File.Exists(ttemppath))
            {
                print("RAVE.mp3 EXISTS, ATTEMPTING TO MUX");
                passed = vr.EndRecordingSessionWithAudioFiles(
                    iVidCapPro.VideoDisposition.Library,
                    Path.Combine(Application.streamingAssetsPath,"rave.mp3"),
                    Path.Combine(Application.persistentDataPath, "microphone.wav"),
                    out frameCount).Equals(iVidCapPro.SessionStatusCode.Success);
            }
            else
            {
               passed = vr.EndRecordingSession(
                    iVidCapPro.VideoDisposition.Library,
                    out frameCount).Equals(iVidCapPro.SessionStatusCode.Success);
            }

            return passed;
        }

        public IPromise<bool> SaveVideo()
        {
            // vedit is set in Start only when a camera was found. Without it, the save resolves
            // false at once.
            if (vedit != null)
            {
                // The flag is reset before the copy so that a result from an earlier save cannot
                // settle this promise.
                videoSavedToGallery = null;
                var result = vedit.CopyVideoFileToPhotoAlbum(GetVideoFilePath());
                
                var p = new Promise<bool>();
                StartCoroutine(CoWaitForActivityResult(p));
                return p;
            }
            return Promise<bool>.Resolved(false);
        }


        /// <summary>
        /// Polls every 0.1 s with no timeout until HandleEditNotification reports the outcome of
        /// the save.
        /// </summary>
        private System.Collections.IEnumerator CoWaitForActivityResult(Promise<bool> promise)
        {
            while (videoSavedToGallery == null)
                yield return new WaitForSeconds(.1f);

            bool success = true;
            promise.Resolve(videoSavedToGallery == success);
        }



        public string GetVideoFilePath()
        {
            // The same path is passed to OnPreviewReady, used for playback and used for saving, so
            // it must match the file the session writes under videoFilename.
            return Path.Combine(Application.persistentDataPath, string.Format("{0}.mov", videoFilename));
        }

        private void Start()
        {
            // Falls back to the main camera. If neither camera exists, no plugin components are
            // set up and vr and vedit stay null.
            if (targetCamera == null)
                targetCamera = Camera.main;

            if (targetCamera != null)
            {
                if (targetCamera.gameObject.GetComponent<AudioListener>() == null)
                    targetCamera.gameObject.AddComponent<AudioListener>();

                var ivcpVideo = targetCamera.gameObject.GetComponent<iVidCapProVideo>();
                if (ivcpVideo == null)
                    ivcpVideo = targetCamera.gameObject.AddComponent<iVidCapProVideo>();

                var ivcpAudio = targetCamera.gameObject.GetComponent<iVidCapProAudio>();
                if (ivcpAudio == null)
                    ivcpAudio = targetCamera.gameObject.AddComponent<iVidCapProAudio>();

                ivcpAudio.muteSceneAudio = true;

               
                vedit = gameObject.GetComponent<iVidCapProEdit>();
                if (vedit == null)
                    vedit = gameObject.AddComponent<iVidCapProEdit>();
                
                vedit.RegisterNotificationDelegate(new iVidCapProEdit.NotificationDelegate(HandleEditNotification));
                vedit.SetDebug(true);
        
               

                vr = gameObject.GetComponent<iVidCapPro>();
                if (vr == null)
                    vr = gameObject.AddComponent<iVidCapPro>();

                // The plugin is given exactly one camera to record.
                vr.videoCameras = new iVidCapProVideo[1];
                vr.videoCameras[0] = ivcpVideo;
                vr.saveAudio = ivcpAudio;

                vr.RegisterSessionCompleteDelegate(new iVidCapPro.SessionCompleteDelegate(HandleSessionComplete));
            }
        }

        private void HandleEditNotification(iVidCapProEdit.ActionCode actionCode, iVidCapProEdit.StatusCode statusCode)
        {
            switch (actionCode)
            {
                case iVidCapProEdit.ActionCode.SaveVideoToLibrary:
                    // Only save-to-library notifications change the flag, and other action codes
                    // are ignored.
                    videoSavedToGallery = (statusCode == iVidCapProEdit.StatusCode.Success);
                    break;
            }
        }

        private void HandleSessionComplete()
        {
            if (OnPreviewReady != null)
                OnPreviewReady(GetVideoFilePath());
        }

        private void Update()
        {
        }

        private void OnDestroy()
        {
            // Skipped when vedit was not created in Start. A new delegate wrapping the same
            // handler is passed to unregister it.
            if (vedit != null)
                vedit.UnregisterNotificationDelegate(new iVidCapProEdit.NotificationDelegate(HandleEditNotification));
        }
    }
}
