/*
 * Behavior Designer action that spawns one missile prefab at a target object's position each time
 * it runs, then succeeds.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskCategory("Eltanix")]
    [TaskDescription("Fires missile that aims at world center")]
    public class FireMissile : Action
    {
        public SharedGameObject targetGameObject;
        public GameObject missileToSpawn;

        private GameObject currentGameObject;

        public override void OnStart()
        {
            // Resolved once per run; GetDefaultGameObject falls back to this task's own GameObject
            // when the shared value is null.
            currentGameObject = GetDefaultGameObject(targetGameObject.Value);
        }

        public override TaskStatus OnUpdate()
        {
            // instantiate one missile
            Object.Instantiate(missileToSpawn, currentGameObject.transform.position, Quaternion.identity);

            return TaskStatus.Success;
        }
    }
}
