/*
 * Bobs the object up and down around its starting local height with a sine wave, and keeps its
 * current local x and z each frame.
 */
using UnityEngine;

public class HoveringObjectBehavior : MonoBehaviour {
  // Declare Variables
  public float amplitude = 1f;
  public float speed = 1f;

  private float tempVal;
  private Vector3 tempPos;
  private float startTime;

  // Initialize Variables/Objects
  void Start () {
    // This baseline is kept fixed and the sine offset is always added to it, so the movement does
    // not drift over time.
    tempVal = transform.localPosition.y;
    startTime = Time.time;
  }

  // Move the object up and down in a sinusoidal pattern using the sine function
  void Update () {
    tempPos.x = transform.localPosition.x;
    // The height stays within tempVal plus or minus amplitude.
    tempPos.y = tempVal + amplitude * Mathf.Sin(speed * (Time.time - startTime));
    tempPos.z = transform.localPosition.z;

    transform.localPosition = tempPos;
  }
}
