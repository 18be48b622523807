/*
 * Behavior Designer action that lowers an EnemyPositioning lane value by one over timeToLerp
 * seconds, optionally holding position below lane 3. OnStart picks the target lane; OnUpdate
 * interpolates each tick and snaps to the target when the time is up.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Moves an enemy one lane towards the player.")]
    [TaskCategory("Eltanix")]
    public class MoveForward : Action
    {
        public SharedGameObject targetGameObject;

        EnemyPositioning pos;
        float StartLane;
        float EndLane;
        float t;
        public float timeToLerp = 1.0f;
        float startTime;

        /// <summary>
        /// When set, a starting lane below 3 keeps its current value.
        /// </summary>
        public bool stayOutOfMelee;

        public override void OnStart()
        {
            GameObject currentGameObject = GetDefaultGameObject(targetGameObject.Value);
            pos = currentGameObject.GetComponent<EnemyPositioning>();
            if (pos == null)
            {
                return;
            }
            StartLane = pos.Lane;

            //For the melee lane: is True if stayOutOfMelee check is ON, and current lane is below 3. Will prevent moving into melee
            bool ProtectLastPosition = (stayOutOfMelee && (StartLane < 3));

            if (!ProtectLastPosition)
            {
            // Example: lane 3 becomes 2 even with stayOutOfMelee, since the check looks only at
            // the starting lane.
            EndLane = StartLane - 1.0f;
            }
            else
            {
            // The task still runs for timeToLerp seconds with the lane unchanged before
            // succeeding.
            EndLane = StartLane;
            }
            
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

            // Example: moving from lane 4 to 3 over 1 s gives lane 3.5 at 0.5 s.
            if ((Time.time - startTime) < timeToLerp)
            {
                t = (Time.time - startTime) / timeToLerp;
                pos.Lane = Mathf.Lerp(StartLane, EndLane, t);
                return TaskStatus.Running;
            }
            else
            {
                pos.Lane = EndLane;
                return TaskStatus.Success;
            }

        }
    }
}
