// Stand-in for Gamelogic.Extensions' StateMachine<T>: labelled states with start/update/stop actions.
using System;
using System.Collections.Generic;

namespace Gamelogic.Extensions
{
    public class StateMachine<TLabel>
    {
        readonly Dictionary<TLabel, (Action onStart, Action onUpdate, Action onStop)> states = new Dictionary<TLabel, (Action, Action, Action)>();
        TLabel current;
        bool hasState;

        public void AddState(TLabel label, Action onStart = null, Action onUpdate = null, Action onStop = null)
            => states[label] = (onStart, onUpdate, onStop);

        // Setting stops the current state and starts the new one.
        public TLabel CurrentState
        {
            get => current;
            set
            {
                if (hasState) states[current].onStop?.Invoke();
                current = value;
                hasState = true;
                states[value].onStart?.Invoke();
            }
        }

        public void Update()
        {
            if (hasState) states[current].onUpdate?.Invoke();
        }
    }
}
