// Stand-in for NodeCanvas's ActionTask, Status and BBParameter<T>: an action run tick by tick through ExecuteAction.

namespace NodeCanvas.Framework
{
    public enum Status { Failure = 0, Success = 1, Running = 2, Resting = 3 }

    public class BBParameter<T>
    {
        public T value { get; set; }
    }

    public abstract class ActionTask
    {
        private Status status = Status.Resting;
        private bool isRunning;

        protected virtual void OnExecute() { }
        protected virtual void OnUpdate() { }

        /// <summary>
        /// ExecuteAction takes no agent or blackboard in this stub, unlike NodeCanvas, whose
        /// ExecuteAction takes a Component agent and an IBlackboard.
        /// </summary>
        public Status ExecuteAction()
        {
            if (!isRunning)
            {
                isRunning = true;
                status = Status.Running;
                OnExecute();
            }
            else OnUpdate();
            return isRunning ? Status.Running : status;
        }

        public void EndAction(bool success = true)
        {
            if (!isRunning) return;
            isRunning = false;
            status = success ? Status.Success : Status.Failure;
        }
    }
}
