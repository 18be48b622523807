/*
 * Circles the object around rotateAroundObject's position, about the rotationMask axis, at
 * rotationSpeed degrees per second during physics steps.
 */
using UnityEngine;

public class OrbitBehavior : MonoBehaviour {
  // Declare Variables
  public Component rotateAroundObject;
  public Vector3 rotationMask = new Vector3 (0f, 1f, 0f); // Defaults to y
  public float rotationSpeed = 5f;

	// Use this for initialization
	void Start () {
	}
	
	void Update () {
	}

  // Rotate based on the physics update
  void FixedUpdate() {
    if (rotateAroundObject != null) {
      // Inside FixedUpdate, Time.deltaTime is the fixed step. For example, a speed of 5 with a
      // 0.02 s step turns the object 0.1 degrees per step.
      transform.RotateAround (rotateAroundObject.transform.position, rotationMask, rotationSpeed*Time.deltaTime);
    }
  }

}
