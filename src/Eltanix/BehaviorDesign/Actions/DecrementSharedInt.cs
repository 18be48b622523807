/*
 * Behavior Designer action that lowers a shared integer by one each time it runs and always
 * succeeds.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace Eltanix.BehaviorDesign.Actions
{
    [TaskCategory("Basic/SharedVariable")]
    [TaskDescription("Increments the SharedInt. Returns Success.")]
    public class DecrementSharedInt : Action
    {
        [RequiredField]
        [Tooltip("The SharedInt to set")]
        public SharedInt targetVariable;

        public override TaskStatus OnUpdate()
        {
            targetVariable.Value--;

            return TaskStatus.Success;
        }

        public override void OnReset()
        {
            // Assigning 0 goes through SharedInt's implicit int conversion, giving the field a
            // variable holding 0.
            targetVariable = 0;
        }
    }
}
