/*
 * Turns on/off toggles into volume messages sent through Messenger. On broadcasts 100 and off
 * broadcasts 0, on the "MusicVolume" or "SFXVolume" channel, for listeners to apply.
 */
using UnityEngine;
using Renneren.EventSystem;


namespace Renneren.Eltanix
{
    public class AudioManagementHelper : PKit.Singleton<AudioManagementHelper>
    {
        public void OnToggleMusic(bool state)
        {
            float vol = 0;

            if (state)
            {
                vol = 100.0f;
            }

            Messenger.Broadcast<float>("MusicVolume", vol);   
        }

        public void OnToggleSFX(bool state)
        {
            float vol = 0;

            if(state)
            {
                vol = 100.0f;
            }

            Messenger.Broadcast<float>("SFXVolume", vol);
        }
    }
}
