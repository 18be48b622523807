/*
 * Drives screen recording on Android by forwarding calls to a Java recorder class and receiving
 * its answers as messages sent to this object. Start must finish first, because it creates the
 * Java class handle that every other call goes through. When the capture permission dialog is
 * needed, StartRecording returns a pending promise. A coroutine settles that promise once the Java
 * side reports through OnRequestResult. PreviewReady stores the finished video's path and raises
 * OnPreviewReady.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Renneren.Budgie;
using RSG;
using UnityEngine;
using UnityEngine.UI;

namespace Renneren.Budgie
{
    public class RecorderAndroid : MonoBehaviour, IBudgieRecorder
    {
        private AndroidJavaClass _class;
        /// <summary>
        /// Each access reads the Java class's static field again, so it returns whatever the Java
        /// side holds at the time of the call.
        /// </summary>
        private AndroidJavaObject instance
        {
            get { return _class.GetStatic<AndroidJavaObject>("instance"); }
        }

        private string previewPath;

        public event Recorder.PreviewReady OnPreviewReady;

        // Use this for initialization
        IEnumerator Start()
        {
            // Files inside the APK can only be reached through a jar URL, so WWW reads the
            // properties file there and its text is written out to persistentDataPath.
            string streamingAssetsPath = "jar:file://" + Application.dataPath + "!/assets/";
            WWW mp4ParserPropertiesWWW = new WWW(streamingAssetsPath + "isoparser-default.properties");
            yield return mp4ParserPropertiesWWW;
            File.WriteAllText(Application.persistentDataPath + "/isoparser-default.properties", mp4ParserPropertiesWWW.text);

            _class = new AndroidJavaClass("com.mirevel.budgie.Recorder");
            // The object's name is passed so the Java side can address PreviewReady and
            // OnRequestResult on this object.
            _class.CallStatic("start", gameObject.name);
        }



        public IPromise<bool> StartRecording()
        {
            // True means recording began without showing the permission dialog, so the promise
            // resolves at once.
            bool gotPermissions = instance.Call<bool>("StartShare");
            if (gotPermissions)
            {
                return Promise<bool>.Resolved(true);
            }
            else
            {
                // The flag is cleared to null so the coroutine waits for a fresh answer and not
                // one left over from an earlier request.
                gotScreenPermissions = null;
                var p = new Promise<bool>();
                StartCoroutine(CoWaitForActivityResult(p));
                return p;
            }

        }

        public bool StopRecording()
        {
            bool pass = instance.Call<bool>("StopShare");
            return pass;
        }

        public string GetVideoFilePath()
        {
            return previewPath;
        }

        public void OpenVideo()
        {
            Application.OpenURL("file://" + GetVideoFilePath());
        }


        // Java calls us with this to tell us a completed video is available for preview
        public void PreviewReady(string path)
        {
            previewPath = path;
            if (OnPreviewReady != null)
                OnPreviewReady(previewPath);
        }

        public IPromise<bool> SaveVideo()
        {
            bool r = instance.Call<bool>("SaveVideo");
            return Promise<bool>.Resolved(r);
        }
        #region ONACTIVITYRESULT CODE

        private bool? gotScreenPermissions;

        public void OnRequestResult(string result)
        {
            // Java calls us with the result of the screen capture permission dialog

            gotScreenPermissions = result == "true";
        }

        private IEnumerator CoWaitForActivityResult(Promise<bool> promise)
        {
            // Polls every 0.1 s with no time limit, so the promise stays pending until
            // OnRequestResult is called.
            while (gotScreenPermissions == null)
                yield return new WaitForSeconds(.1f);

            bool success = true;
            promise.Resolve(gotScreenPermissions == success);
        }
        #endregion
    }
}
