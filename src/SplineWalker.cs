/*
 * Moves the object along the spline each frame, adding deltaTime/duration to progress so one pass
 * takes duration seconds. Once stops at the end and Loop wraps to the start. Any other mode
 * reflects the overshoot and walks back, then forward again.
 */
using UnityEngine;

public class SplineWalker : MonoBehaviour
{
	public BezierSpline spline;

	public float duration;

	public bool lookForward;

	public SplineWalkerMode mode;

	private float progress;

	private bool goingForward = true;

	public void Initialize(BezierSpline spline)
	{
		this.spline = spline;
	}

	private void Update()
	{
		if (goingForward)
		{
			progress += Time.deltaTime / duration;
			if (progress > 1f)
			{
				if (mode == SplineWalkerMode.Once)
				{
					progress = 1f;
				}
				else if (mode == SplineWalkerMode.Loop)
				{
					progress -= 1f;
				}
				else
				{
					// Reflects the overshoot, so 1.1 becomes 0.9.
					progress = 2f - progress;
					goingForward = false;
				}
			}
		}
		else
		{
			progress -= Time.deltaTime / duration;
			if (progress < 0f)
			{
				// Same reflection at the start, so −0.05 becomes 0.05.
				progress = 0f - progress;
				goingForward = true;
			}
		}
		Vector3 position = spline.GetPoint(progress);
		transform.localPosition = position;
		if (lookForward)
		{
			transform.LookAt(position + spline.GetDirection(progress));
		}
	}
}
