/*
 * Builds long-form text as one UI item per line. ContentGenerator loads a text resource for the
 * chosen language on enable, instantiates textPrefab for each line, and destroys the items on
 * disable. Each ContentTextController sets its text and, for Arabic, rewraps it right-to-left
 * during its next OnGUI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Localization
{
	public class ContentGenerator : MonoBehaviour
	{
		public GameObject textPrefab;
		private List<ContentTextController> textControllers;
		public string resourceFolder;

		private void Awake()
		{
			textControllers = new List<ContentTextController>();
		}

		private void OnEnable()
		{
			if (!string.IsNullOrEmpty(resourceFolder))
			{
				// A saved LanguagePref wins; otherwise the device region string from
				// LocalizationManager is used as the resource name.
				if (PlayerPrefs.HasKey(Ben10Strings.LanguagePref))
					GenerateContent(PlayerPrefs.GetString(Ben10Strings.LanguagePref));
				else
					GenerateContent(LocalizationManager.Instance.GetDeviceRegion());
			}
		}

		private void OnDisable()
		{
			if (textControllers.Count != 0)
			{
				foreach (var text in textControllers)
				{
					Destroy(text.gameObject);
				}

				textControllers.Clear();
			}
		}

		private void GenerateContent(string resource)
		{
			// With resourceFolder Terms and the language FRENCH, this loads the TextAsset at
			// Terms/FRENCH under a Resources folder.
			string _filepath = resourceFolder + "/" + resource;
			Debug.LogFormat("Generating Longform Content from {0}", _filepath);
			var _text = Resources.Load(_filepath) as TextAsset;

			if (_text != null)
			{
				var _content = _text.text.Split("\n"[0]);
				foreach (var line in _content)
				{
					var _instance = Instantiate(textPrefab).GetComponent<ContentTextController>();
					_instance.transform.SetParent(transform);
					_instance.Generate(line);
					textControllers.Add(_instance);
				}
			}
			else
			{
				// A missing resource retries once with Languages[0]; if that is missing too, the
				// recursion stops with an error and nothing is generated.
				if (resource != Ben10Strings.Languages[0])
				{
					Debug.LogWarningFormat("Content Resource missing, falling back to {0}", Ben10Strings.Languages[0]);
					GenerateContent(Ben10Strings.Languages[0]);
				}
				else
					Debug.LogError("Content Resource missing, fall back failed!");
			}
		}
	}

	public class ContentTextController : MonoBehaviour
	{
		public Text text;
		public RectTransform myRT;

		private bool isDirty;

		public void Generate(string content)
		{
			text.text = content;
			myRT.localScale = Vector3.one;
			isDirty = true;
		}

		// Build UI for RTL languages.
		private void OnGUI()
		{
			// The conversion reads GUI.skin, which Unity permits only inside OnGUI, so Generate
			// just flags the item and the work happens here once.
			if (isDirty)
			{
				DoConversion();
			}
		}

		private void DoConversion()
		{
			if (PlayerPrefs.GetString(Ben10Strings.LanguagePref) == Ben10Strings.Languages[3]) // arabic
				text.text = RTLService.RTL.ConvertWordWrap(text.text, text.preferredWidth, GUI.skin.customStyles[0], RTLService.RTL.NumberFormat.European, false);
			isDirty = false;
		}
	}
}
