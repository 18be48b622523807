/*
 * Keeps a rolling on-screen log of the latest gyroscope reading, added every LateUpdate with a
 * timestamp and optionally echoed to the console.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GyroLog : MonoBehaviour {

	GyroLook gyro;
	public bool logExternal;
	public Text debugText;
	List<string> Eventlog = new List<string>();
	public int maxLines = 10;

	void Start(){
		gyro = FindObjectOfType<GyroLook> ();
	}

	public void AddEvent(string eventString){
		if (logExternal) {
			Debug.LogFormat ("GyroLog || {0}", eventString);
		}
		Eventlog.Add (eventString);
		// Trimming happens once the count reaches maxLines, so at most maxLines - 1 lines show;
		// maxLines 10 shows 9.
		if (Eventlog.Count >= maxLines) {
			Eventlog.RemoveAt (0);
		}
		debugText.text = string.Empty;
		foreach (string s in Eventlog) {
			debugText.text += s;
			debugText.text += "\n";
		}
	}

	// Update is called once per frame
	void LateUpdate () {
		AddEvent (Time.time.ToString() + " " + gyro.lastGyroReading.ToString());
	}
}
