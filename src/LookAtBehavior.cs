/*
 * Turns the object to face target every frame, and disables itself at start if no target has been
 * set.
 */
using UnityEngine;

public class LookAtBehavior : MonoBehaviour {
  // Declare Variables
	public Component target;

	void Start () {
    // Disable script if target is null
    if (target == null)
    { 
      // A disabled component receives no Update calls, so LookAt is not run without a target.
      this.enabled = false;
    }
	}
	
	void Update () {
    // Look at the target, and continue updating
    transform.LookAt(target.transform);
	}
}
