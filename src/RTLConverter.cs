/*
 * Rewraps a UI Text for right-to-left display. Convert only marks the text dirty, and the next
 * OnGUI call converts it, because GUI.skin can only be used inside OnGUI.
 */
using UnityEngine;
using RTLService;

public class RTLConverter : MonoBehaviour
{
	UnityEngine.UI.Text text;
	bool isDirty;

	void Awake()
	{
		text = GetComponent<UnityEngine.UI.Text>();
	}

	void Start ()
	{
	}

	void Update ()
	{
	}

	public void Convert()
	{
		isDirty = true;
	}

	void OnGUI()
	{
		if (isDirty)
		{
			DoConversion();
		}
	}

	void DoConversion()
	{
		text.text = RTL.ConvertWordWrap(text.text, text.preferredWidth, GUI.skin.customStyles[0], RTL.NumberFormat.Latin);
		isDirty = false;
		ResetText();
	}

	public void ResetText(bool deleteFontCharacterInfo = false)
	{
		if (text)
		{
			if (deleteFontCharacterInfo)
			{
				text.font.characterInfo = null;
			}

			// Requesting the new string's characters and signalling the texture change makes
			// glyphs that were just added render.
			text.font.RequestCharactersInTexture(text.text,text.fontSize,text.fontStyle);
			text.FontTextureChanged();
		}
	}
}
