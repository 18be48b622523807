/*
 * Setting trigger makes the next Update clear it and set the game state to targetState.
 */
using UnityEngine;
using Gamelogic.Extensions;

public class TriggerGameState : MonoBehaviour {
	public GameController.State targetState;

	public bool trigger;

	void Update () {
		if (trigger) {
			trigger = false;
			Trigger ();
		}
	}

	void Trigger () {
		GameController.state.value = targetState;
	}
}
