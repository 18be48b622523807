/*
 * Eases the object toward followTarget each frame by a share of the remaining gap, so it moves
 * quickly when far away and slows as it closes in.
 */
using UnityEngine;

public class FollowBehavior : MonoBehaviour {
  // Declare Variables
  public Transform followTarget;
  [Range(0.0f, 5.0f)]
  public float dampFactor = 0.75f;

	private void Update () {
    // Move the object toward the target it follows by the distance between the target position and the current position of the object, scaled by the damping factor.
    Vector3 relativePosition = followTarget.transform.position - transform.position;
    // Example: with a 4 unit gap, dampFactor 0.75 and a 0.02 s frame, the object moves 0.06 units
    // this frame.
    transform.position = transform.position + (relativePosition * dampFactor * Time.deltaTime); 
	}
}
