/*
 * Behavior Designer action that raises an enemy's EnemyPositioning Height by distance over
 * timeToLerp seconds. OnStart records the start height, the end height and the start time. Each
 * OnUpdate then sets Height by linear interpolation, returning Running until the time is up and
 * then Success.
 */
using System;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Moves an enemy up some distance.")]
    [TaskCategory("Eltanix")]
    public class MoveUp : Action
    {
        public SharedGameObject targetGameObject;
        private EnemyPositioning pos;
        private float StartHeight;
        private float EndHeight;
        private float startTime = 0f;
		private float t = 0f;
		public float timeToLerp  = 1f;
		public float distance = 1f;


        public override void OnStart()
        {
            var currentGameObject = GetDefaultGameObject(targetGameObject.Value);
            pos = currentGameObject.GetComponent<EnemyPositioning>();
            // Without the component the task keeps its old heights, and OnUpdate then logs a
            // warning and fails.
            if (pos == null)
            {
                return;
            }
			StartHeight = pos.Height;
			EndHeight = StartHeight + distance;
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
				// This is the fraction of the move done, from 0 to just under 1. For example, with
				// timeToLerp 2 and distance 1, at 0.5 s t is 0.25 and Height is StartHeight +
				// 0.25.
				t = (Time.time - startTime)/timeToLerp;
				pos.Height = Mathf.Lerp(StartHeight, EndHeight, t);
				return TaskStatus.Running;
			}
			else{
				// Height is set to the exact end value so that frame timing leaves no shortfall. A
				// timeToLerp of 0 or less lands here on the first update.
				pos.Height = EndHeight;
				return TaskStatus.Success;
			}
        }
    }
}
