// Stand-in for BehaviorDesigner's Behavior/BehaviorTree: variables, events and a flat task list (StandInTasks) run in order.
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class Behavior : MonoBehaviour, ISerializationCallbackReceiver
    {
        public bool ResetValuesOnRestart;
        public List<Task> StandInTasks = new List<Task>();
        private List<SharedVariable> variables = new List<SharedVariable>();

        private readonly Dictionary<string, System.Action> events = new Dictionary<string, System.Action>();
        [NonSerialized] private object[] initialValues;
        [NonSerialized] private bool awoken, running, taskStarted;
        [NonSerialized] private int current;
        private static Behavior copying;

        public SharedVariable GetVariable(string name) { return variables.Find(v => v.Name == name); }

        public void SetVariable(string name, SharedVariable item)
        {
            item.Name = name;
            item.IsShared = true;
            int i = variables.FindIndex(v => v.Name == name);
            if (i >= 0) variables[i] = item; else variables.Add(item);
        }

        public void RegisterEvent(string name, System.Action handler)
        {
            events.TryGetValue(name, out var d);
            events[name] = d + handler;
        }

        public void SendEvent(string name)
        {
            if (events.TryGetValue(name, out var d)) d();
        }

        public void EnableBehavior()
        {
            if (running) return;
            running = true;
            if (!awoken) Awaken();
            else if (ResetValuesOnRestart) RestoreValues();
            current = 0;
            taskStarted = false;
        }

        public void DisableBehavior()
        {
            if (!running) return;
            running = false;
            if (taskStarted) { taskStarted = false; StandInTasks[current].OnEnd(); }
        }

        private void Awaken()
        {
            awoken = true;
            foreach (var task in StandInTasks)
            {
                task.Owner = this;
                foreach (var f in task.StandInSharedFields())
                {
                    var v = f.GetValue(task) as SharedVariable;
                    var bound = v != null && v.IsShared ? GetVariable(v.Name) : null;
                    if (bound != null && f.FieldType.IsInstanceOfType(bound)) f.SetValue(task, bound);
                }
            }
            initialValues = variables.ConvertAll(v => v.GetValue()).ToArray();
            foreach (var task in StandInTasks) task.OnAwake();
        }

        private void RestoreValues()
        {
            for (int i = 0; i < initialValues.Length && i < variables.Count; i++) variables[i].SetValue(initialValues[i]);
        }

        // Instantiate copies serialized fields only; the clone takes its own copies of the original's tasks and variables,
        // their references into the copied hierarchy pointing at the copy.
        void ISerializationCallbackReceiver.OnBeforeSerialize() { copying = this; }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            var src = copying;
            copying = null;
            if (src is null || ReferenceEquals(src, this)) return;
            StandInTasks = src.StandInTasks.ConvertAll(t => (Task)StandIn.Serializer.Copy(t));
            variables = src.variables.ConvertAll(v => (SharedVariable)StandIn.Serializer.Copy(v));
        }

        /// <summary>
        /// The tree always starts here, whereas the library's Behavior starts in Start only when
        /// StartWhenEnabled is set, an option this stub lacks.
        /// </summary>
        protected void Start()
        {
            EnableBehavior();
        }

        protected void OnEnable()
        {
            if (awoken) EnableBehavior();
        }

        /// <summary>
        /// Disabling always stops the tree and ends the running task, whereas the library can pause
        /// it instead when PauseWhenDisabled is set.
        /// </summary>
        protected void OnDisable()
        {
            DisableBehavior();
        }

        protected void Update()
        {
            while (running && current < StandInTasks.Count)
            {
                var task = StandInTasks[current];
                if (!taskStarted) { taskStarted = true; task.OnStart(); }
                if (task.OnUpdate() == TaskStatus.Running || !taskStarted) return;
                taskStarted = false;
                task.OnEnd();
                current++;
            }
            // Once the last task ends, the tree stays stopped; the library's RestartWhenComplete
            // option, absent here, would start it again.
            running = false;
        }

        protected void OnCollisionEnter(Collision collision) { foreach (var t in StandInTasks) t.OnCollisionEnter(collision); }
        protected void OnCollisionExit(Collision collision) { foreach (var t in StandInTasks) t.OnCollisionExit(collision); }
        protected void OnTriggerEnter(Collider other) { foreach (var t in StandInTasks) t.OnTriggerEnter(other); }
        protected void OnTriggerExit(Collider other) { foreach (var t in StandInTasks) t.OnTriggerExit(other); }
    }

    public class BehaviorTree : Behavior { }
}
