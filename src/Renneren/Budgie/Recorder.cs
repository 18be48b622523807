using RSG;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Renneren.Budgie
{
	// Given the nature of the beast, we don't expect this component to be
	// *hugely* cross platform, but this suffices for iOS or Android

	public class Recorder : MonoBehaviour, IBudgieRecorder
	{
		private IBudgieRecorder platformRecorder;
		private bool isPreviewReady = false;

		public delegate void PreviewReady(string path);
		public event PreviewReady OnPreviewReady;

		private void Awake()
		{
#if UNITY_ANDROID
			platformRecorder = gameObject.AddComponent<RecorderAndroid>();
#elif UNITY_IOS
			platformRecorder = gameObject.AddComponent<RecorderIVCP>();
#endif
			if(platformRecorder != null)
			{
				platformRecorder.OnPreviewReady += HandlePreviewReady;
			}
		}

		IEnumerator Start()
		{
#if UNITY_ANDROID && !UNITY_EDITOR
			string streamingAssetsPath = "jar:file://" + Application.dataPath + "!/assets/";
#else
			string streamingAssetsPath = "file:///" + Application.streamingAssetsPath + "/";
#endif
			WWW raveWWW = new WWW(streamingAssetsPath + "rave.aac");
			yield return raveWWW;
			MonoBehaviour.print (Application.streamingAssetsPath);
			File.WriteAllBytes(Application.persistentDataPath + "/rave.aac", raveWWW.bytes);
		}

		private void OnDestroy()
		{
			if(platformRecorder != null)
			{
				platformRecorder.OnPreviewReady -= HandlePreviewReady;
			}
		}

		private void HandlePreviewReady(string path)
		{
			isPreviewReady = true;

			if(OnPreviewReady != null)
			{
				OnPreviewReady(path);
			}
		}

		public bool GetIsPreviewReady()
		{
			return isPreviewReady;
		}

		public void DoStartRecording()
		{
			Debug.LogFormat("Called DoStartRecording");

			this.StartRecording().Done(result => {
				Debug.LogFormat("StartRecording result {0}", result);
			});
		}

        public void DoStopRecording()
		{
			bool result = this.StopRecording();
			Debug.LogFormat("StopRecording result {0}", result);
		}
		
		public IPromise<bool> StartRecording()
		{
			if(platformRecorder != null)
			{
				isPreviewReady = false;
				return platformRecorder.StartRecording();
			}

			ThrowPlatformWarning();
			return Promise<bool>.Resolved(true);
		}

		public bool StopRecording()
		{
			bool success = false;

			if(platformRecorder != null)
			{
				success = platformRecorder.StopRecording();
			}
			else
			{
				ThrowPlatformWarning();
				HandlePreviewReady(null);
			}

			return success;
		}

		public void OpenVideo()
		{
			platformRecorder.OpenVideo();
		}

		public IPromise<bool> SaveVideo()
		{
			if(platformRecorder != null)
			{
				return platformRecorder.SaveVideo();
			}

			ThrowPlatformWarning();
			return Promise<bool>.Resolved(false);
		}

		private void ThrowPlatformWarning()
		{
			Debug.LogWarning("Budgie currently supports Android and iOS only.");
		}

		public string GetVideoFilePath()
		{
			return platformRecorder != null ? platformRecorder.GetVideoFilePath() : null;
		}
	}
}
