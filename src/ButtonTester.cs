/*
 * Logging helpers for UI events. One logs the value of the slider set in the inspector, and the
 * other logs the value of whichever slider the event passes in.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonTester : MonoBehaviour {

  // Declare Variables
  public Slider slider;
  
  // Use this for initialization
	void Start () {
	}
	
	// Update once per frame
	void Update () {
	}

  // ButtonTest will print slider.value every time the button is pressed
  public void ButtonTest() {
    Debug.Log(slider.value.ToString());
  }

  // Callback that sends the Slider a reference to itself, then prints the value of the slider to the console
  public void DoSomethingWithASlider(Slider slider) {
    // The parameter hides the field, so this logs the slider that was passed in, not the one set
    // in the inspector.
    Debug.Log(slider.value.ToString());
  }

}
