// Stand-in for NodeCanvas's GraphOwner/FSMOwner components: records the events sent to it, hands them to OnEvent
// listeners, and runs a flat list of actions (StandInActions) one after another each Update.
using System.Collections.Generic;
using UnityEngine;

namespace NodeCanvas.Framework
{
    public class GraphOwner : MonoBehaviour
    {
        public List<ActionTask> StandInActions = new List<ActionTask>();
        public List<string> SentEvents = new List<string>();
        public event System.Action<string> OnEvent;
        private int current;

        public void SendEvent(string eventName)
        {
            SentEvents.Add(eventName);
            OnEvent?.Invoke(eventName);
        }

        protected void Update()
        {
            while (current < StandInActions.Count && StandInActions[current].ExecuteAction(this) != Status.Running) current++;
        }
    }
}

namespace NodeCanvas.StateMachines
{
    public class FSMOwner : NodeCanvas.Framework.GraphOwner { }
}
