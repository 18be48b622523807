/*
 * Toggles capture of the mixed sound output to a WAV file on each R key press.
 */
using UnityEngine;

public class AKSoundRecorder : MonoBehaviour {
	bool recording = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			if (Input.GetKeyDown (KeyCode.R)) {
				if (!recording) {
					AkSoundEngine.StartOutputCapture ("testwwiserecording.wav");
				} else {
					AkSoundEngine.StopOutputCapture ();
				}
				// Flipped after either call, so successive presses alternate between start and
				// stop.
				recording = !recording;
			}
	}
}
