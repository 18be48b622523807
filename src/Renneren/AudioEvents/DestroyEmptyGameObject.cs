/*
 * Destroys this object when a sound-event callback calls DestroyMe, or, once the Destroy coroutine
 * runs, when it has no children left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



namespace Renneren.AudioEvents
{
    public class DestroyEmptyGameObject : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        IEnumerator Destroy()
        {
            yield return new WaitForSeconds(1);
            // If children remain, a fresh coroutine repeats this check every second until none are
            // left.
            if (this.transform.childCount <= 0)
            {
                Destroy(this.gameObject);
            }
            else
            {
                // Give it another second to wait
                StartCoroutine(Destroy());
            }
        }

        void DestroyMe(AkEventCallbackMsg in_info)
        {
            Destroy(this.gameObject);
        }
    }
}
