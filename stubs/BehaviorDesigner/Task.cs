// Stand-in for BehaviorDesigner's task classes (Task, Action, Conditional), TaskStatus and the task attributes.
using System;
using System.Reflection;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    [Serializable]
    public abstract class Task
    {
        public Behavior Owner { get; set; }
        protected GameObject gameObject { get { return Owner != null ? Owner.gameObject : null; } }
        protected Transform transform { get { return Owner != null ? Owner.transform : null; } }

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        public virtual void OnEnd() { }
        public virtual void OnReset() { }
        public virtual void OnCollisionEnter(Collision collision) { }
        public virtual void OnCollisionExit(Collision collision) { }
        public virtual void OnTriggerEnter(Collider other) { }
        public virtual void OnTriggerExit(Collider other) { }

        protected T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        protected GameObject GetDefaultGameObject(GameObject go) { return go == null ? gameObject : go; }

        /// <summary>
        /// Collects the task's fields whose type derives from SharedVariable; even with NonPublic,
        /// reflection skips private fields declared in base classes, though their protected and
        /// public ones are found.
        /// </summary>
        internal FieldInfo[] StandInSharedFields()
        {
            return Array.FindAll(GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
                f => typeof(SharedVariable).IsAssignableFrom(f.FieldType));
        }
    }

    [Serializable] public abstract class Action : Task { }
    [Serializable] public abstract class Conditional : Task { }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskDescriptionAttribute : Attribute
    {
        public string Description { get; }
        public TaskDescriptionAttribute(string description) { Description = description; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskCategoryAttribute : Attribute
    {
        public string Category { get; }
        public TaskCategoryAttribute(string category) { Category = category; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredFieldAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public string Tooltip { get; }
        public TooltipAttribute(string tooltip) { Tooltip = tooltip; }
    }
}
