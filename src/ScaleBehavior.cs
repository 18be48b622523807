/*
 * Sets the object's uniform scale each frame from curve, sampled at the time that has passed since
 * its first update.
 */
using UnityEngine;

public class ScaleBehavior : MonoBehaviour {
  // Declare Variables
  public AnimationCurve curve;
  float t = 0f;
  int direction = 1;
  Vector3 evaluatedScale;

  // Use this for initialization
	void Start () {
  }

  // Use curve to evaluate the scale of this object over time
  void Update () {
    // Because direction is 1, t counts up in seconds. For example, if the curve is 2 at t = 1, the
    // scale then is (2, 2, 2).
    t += Time.deltaTime * direction;
    evaluatedScale.x = curve.Evaluate(t);
    evaluatedScale.y = curve.Evaluate(t);
    evaluatedScale.z = curve.Evaluate(t);

    transform.localScale = evaluatedScale;
	}
}
