// Stand-in for NodeCanvas's GraphOwner/FSMOwner: records sent events, runs StandInActions in order.
using System.Collections.Generic;
using UnityEngine;

namespace NodeCanvas.Framework
{
    public class GraphOwner : MonoBehaviour
    {
        public List<ActionTask> StandInActions = new List<ActionTask>();
        [System.NonSerialized] public List<string> SentEvents = new List<string>();
        [System.NonSerialized] private int current;

        /// <summary>
        /// The event is only recorded in this stub, unlike NodeCanvas, which passes it on to the
        /// running graph.
        /// </summary>
        public void SendEvent(string eventName)
        {
            SentEvents.Add(eventName);
        }

        protected void Update()
        {
            while (current < StandInActions.Count && StandInActions[current].ExecuteAction() != Status.Running) current++;
        }
    }
}

namespace NodeCanvas.StateMachines
{
    public class FSMOwner : NodeCanvas.Framework.GraphOwner { }
}
