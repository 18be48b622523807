/*
 * DontDestroyOnLoad keeps this object across scenes, so after each level load Messenger.Cleanup
 * runs.
 */
using UnityEngine;
namespace Renneren.EventSystem
{
	public sealed class MessengerHelper : MonoBehaviour
	{
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

		public void OnLevelWasLoaded(int unused)
		{
			Messenger.Cleanup();
		}
	}
}
