/*
 * Moves an enemy along a Bezier spline by a progress value from 0 to 1, in eased steps clockwise
 * or counter-clockwise. Every enabled walker sits in one shared static list. A move picks the
 * nearest target whose distance from every other walker's target is at least
 * minimumWalkerBoundary. Update places the object at the spline point for the current progress
 * each frame, so spline must be set before it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySplineWalker : MonoBehaviour
{
	public BezierSpline spline;
	public bool lookForward;
	public float progress;
	public float targetProgress;
	public bool debugging;
	public float movementDuration = 1.0f;
	/// <summary>
	/// The step for each move: reset to its minimum when a move starts, then raised by that minimum
	/// while the target is taken.
	/// </summary>
	public MinMaxFloat movementAmount = new MinMaxFloat(0.025f,0.45f,0.025f);
	CoroutineManager.Item currentSequence = new CoroutineManager.Item();
	public float minimumWalkerBoundary = 0.04f;

    public enum Direction
	{
		Clockwise = 0,
		CounterClockwise = 1,
	}

	// Static
	public static List<EnemySplineWalker> walkers = new List<EnemySplineWalker>();

    #region Methods

    public void Initialize(BezierSpline spline)
    {
        this.spline = spline;
    }
	
    /// <summary>
    /// Clockwise adds to progress and counter-clockwise subtracts. With a minimum of 0.025 and
    /// progress 0.5, clockwise tries 0.525, then 0.55, and so on, until a spot is free or the
    /// amount reaches its top.
    /// </summary>
    public void Move(Direction direction)
    {
		int sign = (int)direction == (int)Direction.Clockwise ? 1 : -1;
		movementAmount.SetToMin();
		targetProgress = WrapFloat(progress + movementAmount.value * sign);
		while(IsOccupied(targetProgress) && movementAmount.percentage < 1f)
		{
			if(movementAmount.percentage == 1f)
			{
				// This walker is boxed in. Cancel move attempt.
				return;
			}
			// We do not want to overlap with another walker, so let's increase movement by one step until it is free.
			movementAmount.value += movementAmount.min;
			targetProgress = progress + movementAmount.value * sign;
			// Make sure the target progress does not leave the min-max bounds
			targetProgress = WrapFloat(targetProgress);
		}
		if(!IsOccupied(targetProgress))
		{
			// We want to update the walker's progress, but only if no other walker is currently occupying that progress.
    		currentSequence.value = ProgressUpdateSequence(targetProgress);
		}else{
			// No free spot was found, so the target goes back to the current progress and no
			// movement starts.
			targetProgress = progress;
		}
    }

	/// <summary>
	/// Shifts by at most one whole turn: 1.2 becomes 0.2 and -0.1 becomes 0.9, while exactly 0 and
	/// 1 stay as they are.
	/// </summary>
	float WrapFloat(float value)
	{
		if(value > 1f)
		{
			value --;
		} else if(value < 0f)
		{
			value ++;
		}
		return value;
	}
	
    public bool IsOccupied(float potentialTargetProgress)
    {
		for(int i = 0; i < walkers.Count; i ++)
		{
			if(walkers[i] == this)
				continue;
			// The distance is taken the shorter way round the spline:
			// targets at 0.99 and 0.01 count as 0.02 apart.
			float otherWalkerTargetProgress = UtilityMath.AbsoluteValue(walkers[i].targetProgress - potentialTargetProgress);
			otherWalkerTargetProgress = Mathf.Min(otherWalkerTargetProgress, 1f - otherWalkerTargetProgress);
			if(otherWalkerTargetProgress < minimumWalkerBoundary)
			{
				if(debugging)
				{
					Debug.Log("Target Progress overlaps: " + gameObject.name +  " - " + potentialTargetProgress + " | " + walkers[i].gameObject.name + " - " + walkers[i].targetProgress + " | Distance: " + otherWalkerTargetProgress + " || " + Time.time);
				}
				return true;
			}

        }
		return false;
	}

	/// <summary>
	/// Unlike IsOccupied, no walker is skipped and the caller passes the boundary; true means some
	/// walker's target lies closer than that boundary.
	/// </summary>
	public static bool TargetProgressWithinBoundary( float potentialTargetProgress, float minimumWalkerBoundary)
	{
		for(int i = 0; i < walkers.Count; i ++)
		{
			float otherWalkerTargetProgress = UtilityMath.AbsoluteValue(walkers[i].targetProgress + 1f - (potentialTargetProgress + 1));
			otherWalkerTargetProgress = Mathf.Min(otherWalkerTargetProgress, Mathf.Abs(1f - otherWalkerTargetProgress));

			if(otherWalkerTargetProgress < minimumWalkerBoundary)
			{
				return true;
			}
		}
		return false;
	}
	
	IEnumerator ProgressUpdateSequence(float targetProgress)
    {
		float timeElapsed = 0;
		float startProgress = this.progress;
		float vToTarget = targetProgress - startProgress;
		float t = 0f;
		// A gap of more than half a turn is replaced by the shorter way round. From 0.9 to 0.1 the
		// gap is -0.8, which becomes 0.2, so the walker passes 1 and wraps to 0.1.
		if(Mathf.Abs(vToTarget) > 0.5f)
		{
			if(debugging)
			{
				Debug.LogError("vToTarget is going the wrong direction: " + vToTarget);
			}
			if(vToTarget < 0)
			{
				if(debugging)
				{
					Debug.Log("Correcting negative vToTarget || " + Time.time);
				}
				vToTarget ++;
			}else if(vToTarget > 0)
			{
				if(debugging)
				{
					Debug.Log("Correcting positive vToTarget || " + Time.time);
				}
				vToTarget --;
			}
		}

		if(debugging)
		{
			Debug.Log(this.gameObject.name + " moving: " + progress + " >> " + vToTarget + " >>" + targetProgress + " || " + Time.time);
		}
		while (timeElapsed < movementDuration)
		{
			timeElapsed += Time.deltaTime;
			t = Interpolate.EaseOutCubic(0f, 1f, timeElapsed, movementDuration);
			this.progress = WrapFloat(startProgress + vToTarget * t);


			yield return null;
		}    
    }
    #endregion


    private void Update()
    {
        Vector3 position = spline.GetPoint(progress);
        transform.localPosition = position;

        if (lookForward)
        {
            transform.LookAt(position + spline.GetDirection(progress));
        }
    }
	
	/// <summary>
	/// A walker stays in the shared list only while it is enabled, so disabled walkers never block
	/// moves.
	/// </summary>
	private void OnEnable()
	{
		walkers.Add(this);
	}

	private void OnDisable()
	{
		walkers.Remove(this);
	}
	


}
