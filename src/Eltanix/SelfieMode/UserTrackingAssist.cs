/*
 * Watches the tracker's status, and when it stops being OK, waits retryDelay before hiding the
 * characters and fading in the face mask. It then keeps re-checking until tracking returns, and
 * restores them. trackingFailed keeps Update from starting more than one check chain.
 * alreadyFailed makes the lost-tracking setup run once per loss, and systemEnabled switches the
 * whole behaviour off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ULSTrackerForUnity;

namespace Eltanix.SelfieMode
{
	public class UserTrackingAssist : MonoBehaviour
	{
		public ULSTracker tracker;
		public GameObject characters;
		public CanvasGroup faceMaskCG;
		public GameObject lockIcon;
		public bool trackingFailed;
		public bool alreadyFailed;
		public bool systemEnabled;

		public float retryDelay = 1;

		// Use this for initialization
		void Start ()
		{
			if(tracker == null)
			{
				tracker = GetComponent<ULSTracker> () as ULSTracker;
			}
		}

		// Update is called once per frame
		void Update ()
		{
			if(trackingFailed == false && tracker.TrackerStatus != TrackStatus.Ok)
			{
				// While systemEnabled is false, the coroutine ends at once without setting
				// trackingFailed, so a new one starts every frame the status is not OK.
				StartCoroutine (CheckForTrackDelayed ());
			}
		}

		IEnumerator CheckForTrackDelayed ()
		{
			if(alreadyFailed == true && !systemEnabled)
			{
				faceMaskCG.DOFade (0, 0.25f);
			}

			if(!systemEnabled)
			{
				yield break;
			}

			trackingFailed = true;

			yield return new WaitForSeconds(retryDelay);

			if(!systemEnabled)
			{
				if (alreadyFailed == true)
				{
					SetupForTracking ();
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
				if (alreadyFailed == false)
				{
					SetupForLostTracking ();
				}

				// Each new check waits another retryDelay; with 1 s, the mask appears about 1 s
				// after tracking is lost, and recovery is noticed within about a second.
				StartCoroutine (CheckForTrackDelayed ());
			}
		}

		void SetupForTracking ()
		{
			characters.SetActive (true);

			faceMaskCG.DOFade (0, 0.25f);

			if (StateManager.Instance.stateMachine.CurrentState != StateManager.States.Select)
			{
				CharacterManager.Instance.ShowCharacter ();
			}

			trackingFailed = false;
			alreadyFailed = false;
		}

		void SetupForLostTracking ()
		{
			alreadyFailed = true;
			Debug.Log ("Setup for lost tracking");
			characters.SetActive (false);

			lockIcon.SetActive (false);

			faceMaskCG.DOFade (1, 0.25f);
		}
	}
}
