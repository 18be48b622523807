// Stand-in for BehaviorDesigner's Behavior/BehaviorTree: variables, events and a flat task list (StandInTasks) run in order.
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class Behavior : MonoBehaviour, ISerializationCallbackReceiver
    {
        public bool StartWhenEnabled = true;
        public bool RestartWhenComplete;
        public bool ResetValuesOnRestart;
        public List<Task> StandInTasks = new List<Task>();
        private List<SharedVariable> variables = new List<SharedVariable>();

        private readonly Dictionary<string, Delegate> events = new Dictionary<string, Delegate>();
        [NonSerialized] private object[] initialValues;
        [NonSerialized] private bool awoken, running, paused, taskStarted;
        [NonSerialized] private int current;
        private static Behavior copying;

        [field: NonSerialized] public TaskStatus ExecutionStatus { get; private set; }

        public SharedVariable GetVariable(string name) { return variables.Find(v => v.Name == name); }
        public List<SharedVariable> GetAllVariables() { return variables; }

        public void SetVariable(string name, SharedVariable item)
        {
            item.Name = name;
            item.IsShared = true;
            int i = variables.FindIndex(v => v.Name == name);
            if (i >= 0) variables[i] = item; else variables.Add(item);
        }

        public void SetVariableValue(string name, object value) { GetVariable(name)?.SetValue(value); }

        public void RegisterEvent(string name, System.Action handler) { AddHandler(name, handler); }
        public void RegisterEvent<T>(string name, System.Action<T> handler) { AddHandler(name, handler); }
        public void UnregisterEvent(string name, System.Action handler) { RemoveHandler(name, handler); }
        public void UnregisterEvent<T>(string name, System.Action<T> handler) { RemoveHandler(name, handler); }

        public void SendEvent(string name)
        {
            if (events.TryGetValue(name, out var d) && d is System.Action a) a();
        }

        public void SendEvent<T>(string name, T arg)
        {
            if (events.TryGetValue(name, out var d) && d is System.Action<T> a) a(arg);
        }

        private void AddHandler(string name, Delegate handler)
        {
            events.TryGetValue(name, out var d);
            events[name] = Delegate.Combine(d, handler);
        }

        private void RemoveHandler(string name, Delegate handler)
        {
            if (events.TryGetValue(name, out var d)) events[name] = Delegate.Remove(d, handler);
        }

        public void EnableBehavior()
        {
            if (running) return;
            running = true;
            if (paused) { paused = false; return; }
            if (!awoken) Awaken();
            else if (ResetValuesOnRestart) RestoreValues();
            current = 0;
            taskStarted = false;
            ExecutionStatus = TaskStatus.Running;
        }

        public void DisableBehavior(bool pause = false)
        {
            if (!running && !paused) return;
            running = false;
            paused = pause;
            if (pause) return;
            if (taskStarted) { taskStarted = false; StandInTasks[current].OnEnd(); }
            ExecutionStatus = TaskStatus.Inactive;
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

        // Instantiate copies serialized fields only; the clone takes its own copies of the original's tasks and variables.
        void ISerializationCallbackReceiver.OnBeforeSerialize() { copying = this; }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            var src = copying;
            copying = null;
            if (src is null || ReferenceEquals(src, this)) return;
            StandInTasks = src.StandInTasks.ConvertAll(t => t.StandInCopy());
            variables = src.variables.ConvertAll(v => v.StandInCopy());
        }

        protected void Start()
        {
            if (StartWhenEnabled) EnableBehavior();
        }

        protected void OnEnable()
        {
            if (awoken && StartWhenEnabled) EnableBehavior();
        }

        protected void OnDisable()
        {
            DisableBehavior();
        }

        protected void Update()
        {
            var status = TaskStatus.Success;
            while (running && current < StandInTasks.Count)
            {
                var task = StandInTasks[current];
                if (!taskStarted) { taskStarted = true; task.OnStart(); }
                status = task.OnUpdate();
                if (status == TaskStatus.Running || !taskStarted) return;
                taskStarted = false;
                task.OnEnd();
                current++;
            }
            if (!running) return;
            if (RestartWhenComplete)
            {
                if (ResetValuesOnRestart) RestoreValues();
                current = 0;
            }
            else
            {
                running = false;
                ExecutionStatus = status;
            }
        }

        protected void OnCollisionEnter(Collision collision) { foreach (var t in StandInTasks) t.OnCollisionEnter(collision); }
        protected void OnCollisionExit(Collision collision) { foreach (var t in StandInTasks) t.OnCollisionExit(collision); }
        protected void OnTriggerEnter(Collider other) { foreach (var t in StandInTasks) t.OnTriggerEnter(other); }
        protected void OnTriggerExit(Collider other) { foreach (var t in StandInTasks) t.OnTriggerExit(other); }
    }

    public class BehaviorTree : Behavior { }
}
