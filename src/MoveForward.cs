/*
 * Moves the object along its own forward axis at speed units per second, so the speed does not
 * depend on the frame rate.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour {
  // Declare Variables
	public float speed = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
  // Moves the object in the direction it is facing at the pre-defined speed
	void Update () {
    transform.position += (transform.forward * speed * Time.deltaTime);
	}
}
