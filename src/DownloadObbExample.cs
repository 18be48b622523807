/*
 * Checks at startup whether the main expansion file exists. If it is missing, starts the download
 * and marks a fetch as pending. When the app later regains focus or resumes with the file present,
 * it reloads the init scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using DG.Tweening;
using RSG;

public class DownloadObbExample : MonoBehaviour {

	public bool startedOBBFetch;

	public bool CheckForObb () {
		Debug.LogFormat("OBBDOWNLOADER CHECKING");
		if (IsOBBDownloaded ()) {
			return true;
		}

		startedOBBFetch = true;
		GooglePlayDownloader.FetchOBB ();
		return false;
	}

	bool IsOBBDownloaded (){
        string expPath = GooglePlayDownloader.GetExpansionFilePath ();
        string mainPath = GooglePlayDownloader.GetMainOBBPath (expPath);
		// A null main path means the file is not on the device yet.
		if (mainPath == null) {
			Debug.LogFormat("OBBDOWNLOADER || OBB Missing");
			return false;
		}

		Debug.LogFormat("OBBDOWNLOADER || OBB Exists!");
		return true;
	}

	void OnGUI(){
    }

    public void OnApplicationFocus (bool focus) {
		// Runs only after CheckForObb has started a fetch; otherwise regaining focus never
		// reloads.
		if (startedOBBFetch) {
			if (focus) {
				if (IsOBBDownloaded ()) {
					Debug.Log ("OBB || Application Focused and OBB is downloaded, loading scene");
					startedOBBFetch = false;
					SceneManager.LoadScene ("init");
				}
			}
		}
	}

	public void OnApplicationPause(bool pause){
		if (startedOBBFetch) {
			if (!pause) {
				if (IsOBBDownloaded ()) {
					Debug.Log ("OBB || Application Resumed and OBB is downloaded, loading scene");
					startedOBBFetch = false;
					SceneManager.LoadScene ("init");
				}
			}
		}
	}
}
