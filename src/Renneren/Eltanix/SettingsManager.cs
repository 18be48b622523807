/*
 * Drives the settings panel, an age-gate panel and a terms/privacy modal. Each is shown or hidden
 * by setting its canvas group's alpha, interactable and raycast blocking together. Awake hides the
 * panels and loads the music, sound and AR toggles from saved preferences. Start then broadcasts
 * the music and sound volumes once. Later toggle changes broadcast a new volume and save the
 * choice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
	public class SettingsManager : MonoBehaviour
	{
		[Header("CG")]
		CanvasGroup myCG;
		public CanvasGroup ageGateCG;
		public CanvasGroup modalCG;

		[Header("TOU Ref")]
		public GameObject touHighlight;
		public GameObject touScrollview;
		public Scrollbar touScrollbar;

		[Header("PP Ref")]
		public GameObject privacyHighlight;
		public GameObject privacyScrollview;
		public Scrollbar privacyScrollbar;

		[Header("Toggles")]
		public Toggle musicToggle;
		public Toggle sfxToggle;
		public Toggle arToggle;
		public Toggle ageGateToggle;

		[Header("Dropdown")]
		public Dropdown dropdown;

		[Header("Static Ad")]
		public Image staticAdImage;

		[Header("SettingsButtons")]
		public GameObject[] settingsButtons;

		bool initialized;

		public float adCount = 6;

		void Awake()
		{
			myCG = GetComponent<CanvasGroup>();
			myCG.alpha = 0;
			myCG.interactable = false;
			myCG.blocksRaycasts = false;

			ageGateCG.alpha = 0;
			ageGateCG.interactable = false;
			ageGateCG.blocksRaycasts = false;

            // Setting isOn here can fire the toggles' change handlers before Start. The
            // initialized flag stops them from broadcasting, and their save only rewrites the
            // loaded value.
            musicToggle.isOn = PlayerPrefsX.GetBool("musicEnabled", true);
            Debug.LogFormat("SettingsManager AWAKE || Music isOn: {0}", musicToggle.isOn);
            sfxToggle.isOn = PlayerPrefsX.GetBool("sfxEnabled", true);
            arToggle.isOn = PlayerPrefsX.GetBool("augmentedRealityEnabled", true);
		}

		void Start()
		{
            // Set first so that later toggle changes broadcast. The startup volumes are sent
            // explicitly below.
            initialized = true;

            Debug.LogFormat("SettingsManager STARTDELLAYED || Sending music volume event {0}", BoolToVol(musicToggle.isOn));
            Renneren.EventSystem.Messenger.Broadcast("MusicVolume", BoolToVol(musicToggle.isOn));
			Renneren.EventSystem.Messenger.Broadcast("SFXVolume", BoolToVol(sfxToggle.isOn));

            // On devices flagged to use fallbacks, the AR toggle is locked at its saved value.
            if (PlayerPrefsX.GetBool("useDeviceFallbacks"))
            {
                arToggle.interactable = false;
            }
        }

        IEnumerator StartDelayed()
        {
            yield return new WaitForSeconds(0.1f);
        }

		/// <summary>
		/// Hides both pages, then shows one and resets its scrollbar to 1. After any call exactly
		/// one page and its highlight are active.
		/// </summary>
		void SwapContent(bool isTerms)
		{
			touHighlight.SetActive(false);
			touScrollview.SetActive(false);

			privacyHighlight.SetActive(false);
			privacyScrollview.SetActive(false);

			if(isTerms)
			{
				touHighlight.SetActive(true);
				touScrollview.SetActive(true);
				touScrollbar.value = 1;

				privacyHighlight.SetActive(false);
				privacyScrollview.SetActive(false);
			}
			else
			{
				touHighlight.SetActive(false);
				touScrollview.SetActive(false);

				privacyHighlight.SetActive(true);
				privacyScrollview.SetActive(true);
				privacyScrollbar.value = 1;
			}
		}

		/// <summary>
		/// Maps on to a volume of 100 and off to 0.
		/// </summary>
		float BoolToVol(bool state)
		{
			float retVal = 0;

			if(state)
			{
				retVal = 100;
			}

			return retVal;
		}

		/// <summary>
		/// Moves each control to the given sibling index in turn, so the last one moved wins the
		/// slot. With 0 they end up first in the order dropdown, AR, music, sound. With 1 the
		/// dropdown ends at index 1.
		/// </summary>
		void ConfigureLayout(bool isNormalLayout)
		{
			if(isNormalLayout)
			{
				sfxToggle.transform.SetSiblingIndex(1);
				musicToggle.transform.SetSiblingIndex(1);
                arToggle.transform.SetSiblingIndex(1);
                dropdown.transform.SetSiblingIndex(1);
			}
			else
			{
				sfxToggle.transform.SetSiblingIndex(0);
				musicToggle.transform.SetSiblingIndex(0);
                arToggle.transform.SetSiblingIndex(0);
				dropdown.transform.SetSiblingIndex(0);
			}
		}

		public void OnSettingsButton()
		{
			// Only ARABIC uses the alternate layout; any other saved language, or none, keeps the
			// normal one.
			ConfigureLayout(PlayerPrefs.GetString("LanguagePref") != "ARABIC" );

			myCG.alpha = 1;
			myCG.interactable = true;
			myCG.blocksRaycasts = true;

			// These buttons stay hidden until OnSettingsExitButton shows them again.
			foreach(GameObject item in settingsButtons)
			{
				item.SetActive(false);
			}
		}

		public void OnSettingsExitButton()
		{
			myCG.alpha = 0;
			myCG.interactable = false;
			myCG.blocksRaycasts = false;

			foreach(GameObject item in settingsButtons)
			{
				item.SetActive(true);
			}
		}

		public void OnAgeGateButton()
		{
			ageGateCG.alpha = 1;
			ageGateCG.interactable = true;
			ageGateCG.blocksRaycasts = true;
		}

		public void OnAgeGateExitButton()
		{
			ageGateCG.alpha = 0;
			ageGateCG.interactable = false;
			ageGateCG.blocksRaycasts = false;
		}

		public void OnAgeGateYesButton()
		{
		}

		public void OnModalOpenButton(bool isTerms)
		{
			modalCG.alpha = 1;
			modalCG.interactable = true;
			modalCG.blocksRaycasts = true;

			SwapContent(isTerms);
		}

		public void OnModalCloseButton()
		{
			modalCG.alpha = 0;
			modalCG.interactable = false;
			modalCG.blocksRaycasts = false;
		}

		/// <summary>
		/// Saves the toggle's own isOn rather than state, so the stored value follows the control.
		/// </summary>
		public void OnMusicToggle(bool state)
		{
			if(initialized)
			{
				Renneren.EventSystem.Messenger.Broadcast("MusicVolume",BoolToVol(state));
			}
            PlayerPrefsX.SetBool("musicEnabled", musicToggle.isOn);
        }

        public void OnSFXToggle(bool state)
		{
			if(initialized)
			{
				Renneren.EventSystem.Messenger.Broadcast("SFXVolume",BoolToVol(state));
			}
            PlayerPrefsX.SetBool("sfxEnabled", sfxToggle.isOn);
        }

        public void OnARToggle(bool state)
        {
            PlayerPrefsX.SetBool("augmentedRealityEnabled", arToggle.isOn);
        }
	}
}
