/*
 * Watches an ITracker and runs a retry coroutine whenever tracking is not Ok. The coroutine hides
 * the characters and lock icon and fades a face mask in, then polls every retryDelay seconds until
 * tracking returns, when it restores them. trackingFailed stops Update from starting a second
 * coroutine while one is waiting, and alreadyFailed limits the lost-tracking setup to once per
 * outage. With systemEnabled false, the coroutine only fades the mask out when a failure is
 * pending, then exits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Renneren.Eltanix
{
    public class UserTrackingAssist : MonoBehaviour
    {
        public ITracker tracker;
        public GameObject characters;
        public CanvasGroup faceMaskCG;

        public GameObject lockIcon;

        public bool trackingFailed = false;
        public bool alreadyFailed = false;

        public bool systemEnabled = false;

        public float retryDelay = 1f;

        void Start()
        {
            if (tracker == null)
            {
                tracker = GetComponent<ITracker>();
            }
        }

        // Update is called once per frame
        void Update()
        {
            // While systemEnabled is false, trackingFailed is never set. This line therefore
            // starts a coroutine that ends at once on every frame the status is not Ok.
            if (!trackingFailed && tracker.TrackerStatus != TrackStatus.Ok)
            {
                StartCoroutine(CheckForTrackDelayed());
            }
        }

        IEnumerator CheckForTrackDelayed()
        {
            if (alreadyFailed && !systemEnabled)
            {
                faceMaskCG.DOFade(0, .25f);
            }

            if (!systemEnabled)
            {
                yield break;
            }

            trackingFailed = true;

            yield return new WaitForSeconds(retryDelay);

            // systemEnabled may have been switched off during the wait. In that case a pending
            // outage is cleared by restoring the tracked setup.
            if (!systemEnabled)
            {
                if (alreadyFailed)
                {
                    SetupForTracking();
                }
                trackingFailed = false;
                yield break;
            }

            if (tracker.TrackerStatus == TrackStatus.Ok)
            {
                SetupForTracking();
            }
            else
            {
                if (!alreadyFailed)
                {
                    SetupForLostTracking();
                }
                // Starts a new copy of itself instead of looping. trackingFailed stays true, so
                // Update keeps idling.
                StartCoroutine(CheckForTrackDelayed());
            }
        }

        void SetupForTracking()
        {
            characters.SetActive(true);

            // The lock icon is shown only in the Select state for a locked current character.
            // Otherwise it is left as it was.
            if (StateManager.Instance.stateMachine.CurrentState == StateManager.States.Select && !DataCore.IsCharacterUnlocked(CharacterManager.Instance.currentCharacter))
            {
                lockIcon.SetActive(true);
            }

            faceMaskCG.DOFade(0, .25f);

            if (StateManager.Instance.stateMachine.CurrentState != StateManager.States.Select)
            {
                CharacterManager.Instance.ShowCharacter();
            }

            trackingFailed = false;
            alreadyFailed = false;
        }

        void SetupForLostTracking()
        {
            alreadyFailed = true;

            Debug.Log("Setup for lost tracking");

            characters.SetActive(false);
            lockIcon.SetActive(false);
            faceMaskCG.DOFade(1, .25f);
        }
    }
}
