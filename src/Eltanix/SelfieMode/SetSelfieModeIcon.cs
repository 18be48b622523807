/*
 * Keeps this Image showing the sprite of the selected head. It subscribes to CharacterManager's
 * change event while enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.SelfieMode
{
	[RequireComponent(typeof(Image))]
	public class SetSelfieModeIcon : MonoBehaviour 
	{
		private Image m_image;
		private Dictionary<SelfieModeHeads, Sprite> m_selfieModeHeadToSprite;
		
		[Tooltip("Array of selfie mode head sprites")]
		[SerializeField] private Sprite[] m_characterSprites = new Sprite[0];
				
		private void Awake ()
		{
			m_image = GetComponent<Image>();

			SelfieModeHeads[] heads = System.Enum.GetValues(typeof(SelfieModeHeads)) as SelfieModeHeads[];

			m_selfieModeHeadToSprite = new Dictionary<SelfieModeHeads, Sprite>();
			// Sprites pair with enum values by position, up to the shorter of the two lengths.
			// Null slots are skipped.
			for (int i = 0, len = Mathf.Min(heads.Length, m_characterSprites.Length); i < len; i++)
			{
				SelfieModeHeads current = heads[i];

				Sprite	sprite = m_characterSprites[i];
				if (sprite)
				{
					m_selfieModeHeadToSprite.Add(current, sprite);
				}
			}
		}

		// Use this for initialization
		void Start () 
		{
			// The event fires only on change, so the current head's sprite is applied once at
			// startup.
			OnCharacterChanged(CharacterManager.Instance.CurrentSelfieModeHead, CharacterManager.Instance.CurrentSelfieModeHead);
		}
		
		private void OnEnable ()
		{
			CharacterManager.Instance.OnCharacterChanged.AddListener(OnCharacterChanged);
		}
		
		private void OnDisable ()
		{
			CharacterManager.Instance.OnCharacterChanged.RemoveListener(OnCharacterChanged);
		}

		void OnCharacterChanged (SelfieModeHeads current, SelfieModeHeads previous)
		{
			// Every head that the manager can select needs a sprite here, or the dictionary lookup
			// throws.
			m_image.sprite = m_selfieModeHeadToSprite[current];
		}
	}
}
