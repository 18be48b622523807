/*
 * Behavior Designer action that raises an enemy's EnemyPositioning Theta by angle over timeToLerp
 * seconds. OnStart records the start angle, the end angle and the start time. OnUpdate
 * interpolates Theta linearly, returning Running until the time is up and then Success.
 */
using System;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Strafes an enemy some angle to the player's right.")]
    [TaskCategory("Eltanix")]
    public class StrafeToPlayerRight : Action
    {
        public SharedGameObject targetGameObject;
        private EnemyPositioning pos;
        private float StartAngle;
        private float EndAngle;
        private float startTime = 0f;
		private float t = 0f;
		public float timeToLerp  = 1f;
		public float angle = 10f;


        public override void OnStart()
        {
            var currentGameObject = GetDefaultGameObject(targetGameObject.Value);
            pos = currentGameObject.GetComponent<EnemyPositioning>();
			if (pos == null)
			{
				// Without the component, OnUpdate logs a warning and fails.
				return;
			}
			StartAngle = pos.Theta;
			// Right means a larger Theta here; StrafeToPlayerLeft subtracts the angle instead.
			EndAngle = StartAngle + angle;
			startTime = Time.time;
			t = 0;
        }

        public override TaskStatus OnUpdate()
        {
            if (pos == null)
            {
                Debug.LogWarning("No EnemyPosition component on this GameObject");
                return TaskStatus.Failure;
            }
			if(Time.time - startTime<timeToLerp){
				// Example: start 90, angle 10 and timeToLerp 1. At 0.5 s, t is 0.5 and Theta is
				// 95.
				t = (Time.time - startTime)/timeToLerp;
				pos.Theta = Mathf.Lerp(StartAngle, EndAngle, t);
				return TaskStatus.Running;
			}
			else{
				// Theta is set exactly so the move ends on EndAngle whatever the last frame's
				// timing. A timeToLerp of 0 or less comes straight here.
				pos.Theta = EndAngle;
				return TaskStatus.Success;
			}
        }
    }
}
