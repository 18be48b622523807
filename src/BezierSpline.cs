/*
 * A chain of cubic curves sharing end points (3·n + 1 local-space control points), evaluated over
 * t in 0..1 for the whole chain and returned in world space.
 */
using UnityEngine;

public class BezierSpline : MonoBehaviour
{
	public Vector3[] points;

	[SerializeField]
	private bool loop;

	public bool Loop
	{
		get { return loop; }
	}

	public int CurveCount
	{
		get { return (points.Length - 1) / 3; }
	}

	public Vector3 GetPoint(float t)
	{
		int i = CurveIndex(ref t);
		return transform.TransformPoint(Bezier.GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], t));
	}

	public Vector3 GetVelocity(float t)
	{
		int i = CurveIndex(ref t);
		return transform.TransformPoint(Bezier.GetFirstDerivative(points[i], points[i + 1], points[i + 2], points[i + 3], t)) - transform.position;
	}

	public Vector3 GetDirection(float t)
	{
		return GetVelocity(t).normalized;
	}

	// Maps t over the whole spline to the first control point of one curve and t within it.
	private int CurveIndex(ref float t)
	{
		if (t >= 1f)
		{
			t = 1f;
			return points.Length - 4;
		}
		t = Mathf.Clamp01(t) * CurveCount;
		int curve = (int)t;
		t -= curve;
		return curve * 3;
	}
}
