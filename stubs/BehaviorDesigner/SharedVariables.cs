// Stand-in for BehaviorDesigner's shared variables: named values a tree and its tasks hold in common.
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public abstract class SharedVariable
    {
        public string Name { get; set; }
        public bool IsShared { get; set; }
        public abstract object GetValue();
        public abstract void SetValue(object value);
    }

    [Serializable]
    public abstract class SharedVariable<T> : SharedVariable
    {
        [SerializeField] protected T mValue;
        public T Value { get { return mValue; } set { mValue = value; } }
        public override object GetValue() { return mValue; }
        public override void SetValue(object value) { mValue = (T)value; }
    }

    [Serializable]
    public class SharedInt : SharedVariable<int>
    {
        public static implicit operator SharedInt(int value) { return new SharedInt { mValue = value }; }
    }

    /// <summary>
    /// Unlike in BehaviorDesigner, these four have no implicit conversion from their value type
    /// here; only SharedInt keeps one.
    /// </summary>
    [Serializable] public class SharedBool : SharedVariable<bool> { }
    [Serializable] public class SharedGameObject : SharedVariable<GameObject> { }
    [Serializable] public class SharedTransform : SharedVariable<Transform> { }
    [Serializable] public class SharedVector3 : SharedVariable<Vector3> { }
}
