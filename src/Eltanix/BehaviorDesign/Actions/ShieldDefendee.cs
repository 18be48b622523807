/*
 * Behavior Designer action that keeps pulling this enemy's EnemyPositioning Theta and Height
 * toward those of the defendee shared GameObject. It returns Running for as long as a defendee is
 * set and Failure once it is null, so it never succeeds on its own.
 */
using System;
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using Action = BehaviorDesigner.Runtime.Tasks.Action;


namespace Eltanix.BehaviorDesign.Actions
{
    [TaskDescription("Moves in front of designated defendee")]
    [TaskCategory("Eltanix")]
    public class ShieldDefendee : Action
    {
        public SharedGameObject targetGameObject;
        public SharedGameObject defendee;
        private GameObject currentGameObject;
        public float lerpScale = 1.0f;


        public override void OnStart()
        {
            currentGameObject = GetDefaultGameObject(targetGameObject.Value);
        }



        public override TaskStatus OnUpdate()
        {
            // Unity's null comparison also treats a destroyed defendee as null, which ends the
            // task with Failure.
            if (defendee.Value != null) {
                EnemyPositioning myEnemyPos = currentGameObject.GetComponent<EnemyPositioning>();
                EnemyPositioning enemyPos = defendee.Value.GetComponent<EnemyPositioning>();
                // Each frame closes the fraction lerpScale * deltaTime of the remaining gap. For
                // example, lerpScale 1 at 0.02 s per frame moves 2% of it. Mathf.Lerp clamps that
                // fraction at 1, so a large value snaps straight to the defendee.
                myEnemyPos.Theta = Mathf.Lerp(myEnemyPos.Theta, enemyPos.Theta, lerpScale * Time.deltaTime);
                myEnemyPos.Height = Mathf.Lerp(myEnemyPos.Height, enemyPos.Height, lerpScale * Time.deltaTime);
                return TaskStatus.Running;
            }

            return TaskStatus.Failure;
        }
    }
}
