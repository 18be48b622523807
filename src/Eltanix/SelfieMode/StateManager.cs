/*
 * A singleton that drives the selfie-mode screens through a generic state machine. At present the
 * machine has only the Select state, bound to the SelectState on this object.
 */
using Gamelogic.Extensions;
using UnityEngine;

namespace Eltanix.SelfieMode
{
	[RequireComponent(typeof(SelectState))]
	public class StateManager : Gamelogic.Extensions.Singleton<StateManager> 
	{
		public enum States
		{
			Select,
		}
		
		public StateMachine<States> stateMachine;
		
		private BaseState m_selectState;

		private void Awake ()
		{
			stateMachine = new StateMachine<States>();
			m_selectState = GetComponent<SelectState>();

			// SelectState's OnStart, OnUpdate and OnStop are registered as the Select state's
			// start, update and stop callbacks.
			stateMachine.AddState(States.Select, m_selectState.OnStart, m_selectState.OnUpdate, m_selectState.OnStop);
		}
		
		// Use this for initialization
		void Start ()
		{
			// The state is set in Start, after every Awake has run, so CharacterManager has
			// already built its head list.
			stateMachine.CurrentState = States.Select;
		}
		
		// Update is called once per frame
		public void Update () 
		{
			stateMachine.Update();
		}
	}
}
