// Stand-in for PKit's StateManager<T>: an enum state whose change raises exit/enter per value and OnChanged.
using System;
using System.Collections.Generic;

public class StateManager<T> where T : struct, Enum
{
    public class StateValue
    {
        public event Action OnEnter, OnExit;
        internal void Enter() => OnEnter?.Invoke();
        internal void Exit() => OnExit?.Invoke();
    }

    public readonly Dictionary<T, StateValue> values = new Dictionary<T, StateValue>();
    public event Action<T> OnChanged;
    T current;
    bool hasValue;

    public static StateManager<T> CreateNew()
    {
        var m = new StateManager<T>();
        foreach (T v in Enum.GetValues(typeof(T))) m.values[v] = new StateValue();
        return m;
    }

    // Setting the value it already holds does nothing.
    public T value
    {
        get => current;
        set
        {
            if (hasValue && EqualityComparer<T>.Default.Equals(current, value)) return;
            if (hasValue) values[current].Exit();
            current = value;
            hasValue = true;
            values[value].Enter();
            OnChanged?.Invoke(value);
        }
    }
}
