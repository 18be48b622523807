/*
 * Copies the selected Euler angle axes from target onto this object every frame, and keeps its own
 * angle on the axes that are not selected.
 */
using UnityEngine;

public class MatchRotationBehavior : MonoBehaviour {

  // Declare Variables
	public Transform target;
  public bool matchX = false;
  public bool matchY = false;
  public bool matchZ = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Match the rotation of the target
	void Update () {
    // Starting from this object's own angles lets unselected axes keep their current values. The
    // combined angles are then turned back into a rotation with Quaternion.Euler.
    Vector3 targetRotation = transform.rotation.eulerAngles;

    if (matchX) {
      targetRotation.x = target.rotation.eulerAngles.x;
    }

    if (matchY) {
      targetRotation.y = target.rotation.eulerAngles.y;
    }

    if (matchZ) {
      targetRotation.z = target.rotation.eulerAngles.z;
    }

    transform.rotation = Quaternion.Euler(targetRotation); 
	}

}
