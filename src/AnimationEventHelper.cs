/*
 * Exposes one public method that broadcasts a start message, which SoundEventListener turns into
 * its matching Wwise event.
 */
using UnityEngine;
using Renneren.EventSystem;

public class AnimationEventHelper : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
    }
	
    // Update is called once per frame
    void Update ()
    {
    }

    public void PlaySnapchatEffectSound()
    {
        Messenger.Broadcast("SnapchatStart");
    }

}
