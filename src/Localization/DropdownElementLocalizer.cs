/*
 * Reshapes one dropdown entry's text for right-to-left display once, on the first OnGUI after
 * Start, where GUI.skin can be read.
 */
using RTLService;
using UnityEngine;
using UnityEngine.UI;


namespace Localization {
	public class DropdownElementLocalizer : MonoBehaviour  {
		Text text;
		Font standardFontCache;
		public bool isDirty;

		void Awake () {
			text = GetComponent<Text> ();
			standardFontCache = text.font;
		}

		void Start(){
			isDirty = true;
		}
		void OnGUI(){
			if (isDirty) {
				DoConversion ();
			}
		}


		void DoConversion(){
			// Only this label is converted; other entries stay unchanged.
			if (text.text == "عربى") {
				text.text = RTLService.RTL.ConvertWordWrap (text.text, text.preferredWidth, UnityEngine.GUI.skin.customStyles [0]);
			}
			isDirty = false;
		}
	}
}
