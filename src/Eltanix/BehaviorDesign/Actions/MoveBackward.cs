/*
 * Behavior Designer action that raises an EnemyPositioning lane value by one over timeToLerp
 * seconds. OnStart captures the start lane and start time; OnUpdate interpolates each tick until
 * the time runs out, then snaps to the end lane and succeeds.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Moves an enemy one lane away from the player.")]
    [TaskCategory("Eltanix")]
    public class MoveBackward : Action
    {
        public SharedGameObject targetGameObject;

        EnemyPositioning pos;
        float StartLane;
        float EndLane;
        float t;
        public float timeToLerp = 1.0f;
        float startTime;

        public override void OnStart()
        {
            GameObject currentGameObject = GetDefaultGameObject(targetGameObject.Value);
            pos = currentGameObject.GetComponent<EnemyPositioning>();
            if (pos == null)
            {
                // Leaves the lane fields unset; OnUpdate then fails with a warning.
                return;
            }
            StartLane = pos.Lane;
            EndLane = StartLane + 1.0f;
            startTime = Time.time;
            t = 0.0f;
        }

        public override TaskStatus OnUpdate()
        {
            if (pos == null)
            {
                Debug.LogWarning("No EnemyPosition component on this GameObject");
                return TaskStatus.Failure;
            }

            // Example: lane 2, timeToLerp 1 and 0.25 s elapsed give t 0.25 and lane 2.25. A
            // timeToLerp of 0 skips this branch, so there is no division by zero.
            if ((Time.time - startTime) < timeToLerp)
            {
                t = (Time.time - startTime) / timeToLerp;
                pos.Lane = Mathf.Lerp(StartLane, EndLane, t);
                return TaskStatus.Running;
            } else
            {
                pos.Lane = EndLane;
                return TaskStatus.Success;
            }
            
        }
    }
}
