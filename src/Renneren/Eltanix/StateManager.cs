/*
 * Singleton that owns the app's state machine. Start looks up one scene object for each state
 * type, registers that object's OnStart, OnUpdate and OnStop as actions under the matching enum
 * value, and then selects Home. Update forwards to the machine on every frame. Other classes
 * change screens by assigning stateMachine.CurrentState.
 */
using UnityEngine;
using UnityEngine.UI;
using Gamelogic.Extensions;
using Renneren.EventSystem;

namespace Renneren.Eltanix
{
    public class StateManager : Singleton<StateManager>
    {
        public enum States
        {
            Home,
            Select,
            Record,
            Playback,
            Instruct
        }

        public RennerenVisageTracker visageTracker;
        public StateMachine<States> stateMachine;

        private BaseState homeState;
        private BaseState selectState;
        private BaseState recordState;
        private BaseState playbackState;
        private BaseState instructState;

        // Use this for initialization
        void Start ()
        {
            stateMachine = new StateMachine<States>();
            
            // Each state component must already be in the scene when Start runs; FindObjectOfType
            // binds the first instance it finds.
            homeState = FindObjectOfType<HomeState>();
            stateMachine.AddState(States.Home, new System.Action(homeState.OnStart), new System.Action(homeState.OnUpdate), new System.Action(homeState.OnStop));
            
            selectState = FindObjectOfType<SelectState>();
            stateMachine.AddState(States.Select, new System.Action(selectState.OnStart), new System.Action(selectState.OnUpdate), new System.Action(selectState.OnStop));

            recordState = FindObjectOfType<RecordState>();
            stateMachine.AddState(States.Record, new System.Action(recordState.OnStart), new System.Action(recordState.OnUpdate), new System.Action(recordState.OnStop));

            playbackState = FindObjectOfType<PlaybackState>();
            stateMachine.AddState(States.Playback, new System.Action(playbackState.OnStart), new System.Action(playbackState.OnUpdate), new System.Action(playbackState.OnStop));

            instructState = FindObjectOfType<InstructState>();
            stateMachine.AddState(States.Instruct, new System.Action(instructState.OnStart), new System.Action(instructState.OnUpdate), new System.Action(instructState.OnStop));

            // Home is set last, so every state is registered before the first transition.
            stateMachine.CurrentState = States.Home;
        }
        
        // Update is called once per frame
        public void Update () {
            // The machine is driven from this component's frame loop.
            stateMachine.Update ();
        }
    }
}
