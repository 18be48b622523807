/*
 * Makes sure an audio manager exists: on Awake, if no SoundEventListener is found in the scene,
 * the assigned prefab is instantiated.
 */
using UnityEngine;
using Renneren.AudioEvents;

//Spawns in the Audio Manager object if it doesn't already exist in the level.
public class SpawnAudioManager : MonoBehaviour
{
    public GameObject AudioManagerPrefab;

    private void Awake()
    {
		// The check looks for the listener component, so any object carrying a SoundEventListener
		// counts as present.
		if(Object.FindObjectOfType<SoundEventListener>() == null)
		{
			Object.Instantiate(AudioManagerPrefab);
		}
    }

}
