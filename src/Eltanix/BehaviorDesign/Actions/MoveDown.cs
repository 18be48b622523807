/*
 * Behavior Designer action that lowers an EnemyPositioning height by distance over timeToLerp
 * seconds, interpolating each tick from the height captured in OnStart and succeeding once the
 * time is up.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskCategory("Eltanix")]
    [TaskDescription("Moves an enemy down some distance.")]
    public class MoveDown : Action
    {
        public SharedGameObject targetGameObject;
        EnemyPositioning pos;
        float StartHeight;
        float EndHeight;
        float t;
        public float timeToLerp = 1.0f;
        float startTime;
        public float distance = 1.0f;

        public override void OnStart()
        {
            GameObject currentGameObject = GetDefaultGameObject(targetGameObject.Value);
            pos = currentGameObject.GetComponent<EnemyPositioning>();
            if (pos == null)
            {
                // Without the component the task does nothing here, and OnUpdate fails with a
                // warning.
                return;
            }
            StartHeight = pos.Height;
            EndHeight = StartHeight - distance;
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

            // Example: height 5, distance 1, timeToLerp 1 and 0.5 s elapsed give t 0.5 and height
            // 4.5; a zero or negative timeToLerp goes straight to the end height.
            if ((Time.time - startTime) < timeToLerp)
            {
                t = (Time.time - startTime) / timeToLerp;
                pos.Height = Mathf.Lerp(StartHeight, EndHeight, t);
                return TaskStatus.Running;
            }
            else
            {
                pos.Height = EndHeight;
                return TaskStatus.Success;
            }

        }
    }
}
