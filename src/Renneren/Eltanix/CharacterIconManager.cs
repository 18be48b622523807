/*
 * Shows only the icon for the selected character by toggling each icon's parent object. It points
 * the name label at that character's localization key. Then it colours the name, sets the icon's
 * locked or unlocked look and enables the transform button according to DataCore's unlock state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
	public class CharacterIconManager : MonoBehaviour 
	{
		public CharacterIconController[] icons;
		public Image xpRing;
		public Color lockedColor;
		public Color unlockedColor;
		public Text characterName;
	    public Button transformButton;

		// Use this for initialization
		void Start () 
		{
			for (int i = 0; i < icons.Length; i++) 
			{
				icons [i].transform.parent.gameObject.SetActive (false);
			}
		}
		
		public void ToggleCharacterIcon(int currentCharacter)
		{
		    bool arabicCheck = PlayerPrefs.GetString("LanguagePref") == "ARABIC";

		    for (int i = 0; i < icons.Length; i++) 
			{
				icons[i].transform.parent.gameObject.SetActive (false);
			}

            // The index goes straight into icons and CharacterManager.characterNames, so both need
            // an entry for every character index.
            icons [currentCharacter].transform.parent.gameObject.SetActive(true);
            var key = CharacterManager.Instance.characterNames[currentCharacter];

            Localization.LocalizedText characterNameLocalizedText = characterName.GetComponent<Localization.LocalizedText>();
            characterNameLocalizedText.key = key;
            characterNameLocalizedText.isDirty = true;

            if (DataCore.IsCharacterUnlocked(currentCharacter))
			{
				characterName.color = unlockedColor;
				icons [currentCharacter].ToggleActive (true);
                transformButton.interactable = true;
            } 
			else 
			{
				characterName.color = lockedColor;
				icons [currentCharacter].ToggleActive (false);
                transformButton.interactable = false;
            }

			MinMaxInt xp = DataCore.IdToCharacterUnlocked (currentCharacter);
			
		}
	}
}
