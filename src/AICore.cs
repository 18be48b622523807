using UnityEngine;

public static class AICore
{
	// Where value sits between min and max, as 0..1 (1 at or beyond max).
	public static float IsItMax(float value, float min, float max)
	{
		return Mathf.InverseLerp(min, max, value);
	}
}
