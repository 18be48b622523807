/*
 * Abstract runtime trigger. Subclasses report their type, progress text, goal text and whether
 * they are satisfied, and they implement Reset; the lifecycle hooks default to doing nothing. The
 * KnownType list lets DataContract serialization restore these concrete subclasses through
 * BaseTrigger references, such as AndTrigger's child array. A new subclass serialized that way
 * must be added to this list.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace Eltanix.Triggers
{
    [DataContract]
    [KnownType(typeof(AndTrigger)), KnownType(typeof(OrTrigger)), KnownType(typeof(TrueTrigger)), KnownType(typeof(FalseTrigger))]
    [KnownType(typeof(ComboTrigger)), KnownType(typeof(DefeatEnemiesInWaveTrigger)), KnownType(typeof(EnemiesDefeatedTrigger))]
    [KnownType(typeof(EnemiesDefeatedAsAlienTrigger)), KnownType(typeof(SpecificEnemiesDefeatedTrigger)), KnownType(typeof(OmnitrixTokenTrigger))]
    [KnownType(typeof(TimedTrigger)), KnownType(typeof(TimeAttackTrigger))]
    public abstract class BaseTrigger
    {
        public abstract TriggerType Type { get; }
        public abstract string GetProgressAsString();
        public abstract string GetGoalAsString();
        public abstract bool IsSatisfied();
        public abstract void Reset();

        /// <summary>
        /// Optional hooks. Subclasses override only those they need, and composites like AndTrigger
        /// pass them on to their children.
        /// </summary>
        public virtual void OnAdded() { }
        public virtual void OnUpdated() { }
        public virtual void OnRemoved() { }
    }
}
