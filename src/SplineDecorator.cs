/*
 * On Awake, clones the items array frequency times and spaces the copies evenly by spline
 * parameter. Each copy can face along the spline and is parented under this object.
 */
using UnityEngine;

public class SplineDecorator : MonoBehaviour
{
	public BezierSpline spline;

	public int frequency;

	public bool lookForward;

	public Transform[] items;

	private void Awake()
	{
		if (frequency <= 0 || items == null || items.Length == 0)
		{
			return;
		}
		float stepSize = frequency * items.Length;
		// A looped spline's end is its start, so dividing by the count avoids a copy at t = 1. An
		// open spline divides by count − 1: 2 × 3 items gives step 0.2, from t = 0 to 1. A single
		// item sits at t = 0.
		if (spline.Loop || stepSize == 1f)
		{
			stepSize = 1f / stepSize;
		}
		else
		{
			stepSize = 1f / (stepSize - 1);
		}
		int item = 0;
		for (int i = 0; i < frequency; i++)
		{
			for (int j = 0; j < items.Length; j++)
			{
				Transform tO = Instantiate(items[j]);
				Vector3 position = spline.GetPoint((float)item * stepSize);
				tO.transform.localPosition = position;
				if (lookForward)
				{
					tO.transform.LookAt(position + spline.GetDirection((float)item * stepSize));
				}
				tO.transform.parent = transform;
				item++;
			}
		}
	}
}
