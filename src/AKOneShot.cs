/*
 * Posts a sound event from this object at start and destroys the object once the engine's callback
 * reports that the event has ended.
 */
using UnityEngine;

public class AKOneShot : MonoBehaviour {
    // Use this for initialization
    void Start () {
		AkSoundEngine.PostEvent("DiamondHeadAttack", this.gameObject, (uint)1, MyAKEventCallback, 0);	
	}
    void MyAKEventCallback(object in_cookie, AkCallbackType in_type, object in_info)
    {
        // Other callback types are ignored, so only the end-of-event callback destroys the object.
        if (in_type == AkCallbackType.AK_EndOfEvent)
        {
            AkCallbackManager.AkEventCallbackInfo info = (AkCallbackManager.AkEventCallbackInfo)in_info;
            Destroy(this.gameObject);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
