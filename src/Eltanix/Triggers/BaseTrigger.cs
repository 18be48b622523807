using System.Runtime.Serialization;
using UnityEngine;

namespace Eltanix.Triggers
{
    [DataContract]
    public abstract class BaseTrigger
    {
        public abstract TriggerType Type { get; }
        public abstract string GetProgressAsString();
        public abstract string GetGoalAsString();
        public abstract bool IsSatisfied();
        public abstract void Reset();

        public virtual void OnAdded() { }
        public virtual void OnUpdated() { }
        public virtual void OnRemoved() { }
    }
}
