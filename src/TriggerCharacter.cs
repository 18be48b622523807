/*
 * Setting trigger makes the next Update clear it and select targetCharacter on the Player
 * instance.
 */
using UnityEngine;
using Gamelogic.Extensions;

public class TriggerCharacter : MonoBehaviour {
	public Player.Character targetCharacter;

	public bool trigger;

	void Update () {
		if (trigger) {
			trigger = false;
			Trigger ();
		}
	}

	void Trigger () {
		Player.instance.SelectCharacter((int)targetCharacter);
	}
}
