/*
 * When rewards are claimed, this copies the rating from the object tagged Results into this
 * object's Animator as the NumStars integer. The listener is registered in Start and removed in
 * OnDestroy.
 */
using Eltanix.Events;
using Eltanix.Levels;
using UnityEngine;

namespace Eltanix.UI.Results
{
	[RequireComponent( typeof( Animator ) )]
	public class SetNumStars : MonoBehaviour
	{
		private Animator m_animator;

		private void Awake()
		{
			m_animator = GetComponent<Animator>();
		}

		void Start()
		{
			Globals.EventDispatcher.AddListener( GameEvents.REWARDS_CLAIMED, OnRewardsClaimed );
		}

		// LifeCycle
		private void OnDestroy()
		{
			Globals.EventDispatcher.RemoveListener( GameEvents.REWARDS_CLAIMED, OnRewardsClaimed );
		}

		private void OnRewardsClaimed( Message msg )
		{
			GameObject go = GameObject.FindGameObjectWithTag( "Results" );
			// If either lookup fails, the event is ignored and the Animator keeps its previous
			// value.
			if ( go )
			{
				IntermediateLevelRating rating = go.GetComponent<IntermediateLevelRating>();
				if ( rating )
				{
					int numStars = (int)rating.Rating;
					m_animator.SetInteger( "NumStars", numStars );
				}
			}
		}
	}
}
