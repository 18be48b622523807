/*
 * A singleton that owns the list of selectable heads and shows one head at a time. Awake pairs
 * each SelfieModeHeads value with the GameObject at the same position in m_alienHeadGameObjects,
 * skipping empty slots. It then sorts the list so unlocked heads come first. Next and previous
 * step a wrapping index and raise OnCharacterChanged with (current, previous), and ShowCharacter
 * activates only the head at that index. Listeners such as the icon and the select state read
 * CurrentSelfieModeHead after a change.
 */
using System;
using System.Collections.Generic;
using Gamelogic.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.SelfieMode
{
	public class CharacterManager : Singleton<CharacterManager>
	{
		public class CharacterChangedEvent : UnityEvent<SelfieModeHeads, SelfieModeHeads> {}
		
		public SelfieModeHeads CurrentSelfieModeHead
		{
			get { return m_availableSelfieModeHeads[CurrentIndex]; }
		}
		
		public GameObject CurrentSelfieModeHeadGameObject
		{
			get { return m_selfieModeHeadToGameObject[m_availableSelfieModeHeads[CurrentIndex]]; }
		}
		
		public CharacterChangedEvent OnCharacterChanged
		{
			get { return m_onCharacterChanged; }
		}

		[Tooltip("An array of references to each alien head's GameObject")]
		[SerializeField] private GameObject[] m_alienHeadGameObjects = new GameObject[0];
		
		private CharacterChangedEvent	m_onCharacterChanged = new CharacterChangedEvent();
		private int						m_currentIndex;
		private List<SelfieModeHeads>	m_availableSelfieModeHeads;
		private Dictionary<SelfieModeHeads, GameObject> m_selfieModeHeadToGameObject;
		
		/// <summary>
		/// Any change of index goes through this setter, which keeps it inside the list and
		/// notifies listeners.
		/// </summary>
		private int CurrentIndex
		{
			get
			{
				return m_currentIndex;
			}
			set
			{
				// The previous head is read before the index changes, so the event can pass both
				// heads.
				SelfieModeHeads	prev = m_availableSelfieModeHeads[m_currentIndex];

				m_currentIndex = value;
				// Wrapping resets to an end and is not modular: with 3 heads, setting 3 gives 0
				// and setting -1 gives 2.
				if (m_currentIndex >= m_availableSelfieModeHeads.Count)
				{
					m_currentIndex = 0;
				}
				else if (m_currentIndex < 0)
				{
					m_currentIndex = m_availableSelfieModeHeads.Count - 1;
				}

				SelfieModeHeads	current = m_availableSelfieModeHeads[m_currentIndex];
				// The event fires on every set, even when the head does not change.
				m_onCharacterChanged.Invoke(current, prev);
			}
		}
		
		private void Awake ()
		{
			SelfieModeHeads[] heads = Enum.GetValues(typeof(SelfieModeHeads)) as SelfieModeHeads[];

			m_currentIndex = 0;
			
			m_availableSelfieModeHeads = new List<SelfieModeHeads>(heads.Length);
			m_selfieModeHeadToGameObject = new Dictionary<SelfieModeHeads, GameObject>(heads.Length);
			for (int i = 0; i < heads.Length; i++)
			{
				SelfieModeHeads current = heads[i];

				// The enum's declaration order must match the serialized array order, because the
				// enum value and the GameObject are paired by index.
				GameObject alienHeadGO = m_alienHeadGameObjects[i];
				if (alienHeadGO)
				{
					m_availableSelfieModeHeads.Add(current);
					m_selfieModeHeadToGameObject.Add(current, alienHeadGO);
				}
			}
			// The unlock state is read once here, so the order stays fixed until the next Awake.
			m_availableSelfieModeHeads.Sort(CompareHeads);
		}

		/// <summary>
		/// Orders unlocked heads before locked ones. Two heads in the same group compare equal.
		/// </summary>
		private int CompareHeads(SelfieModeHeads lhs, SelfieModeHeads rhs)
		{
			bool lhsUnlocked = Globals.SaveData.GetIsHeadUnlocked(lhs);
			bool rhsUnlocked = Globals.SaveData.GetIsHeadUnlocked(rhs);

			if (lhsUnlocked && !rhsUnlocked)
			{
				return -1;
			}
			else if (rhsUnlocked && !lhsUnlocked)
			{
				return 1;
			}
			
			return 0;
		}
		
		// Use this for initialization
		void Start () 
		{
			// Every head starts hidden; the select state later calls ShowCharacter.
			HideCharacters();
		}
		
		void OnDestroy ()
		{
			m_onCharacterChanged.RemoveAllListeners();
		}

        public void NextCharacter()
        {
            CurrentIndex += 1;
            ShowCharacter();
        }

        public void PreviousCharacter()
        {
            CurrentIndex -= 1;
            ShowCharacter();
        }

        public void ShowCharacter()
        {
            HideCharacters();

            SelfieModeHeads currentSelfieModeHead = m_availableSelfieModeHeads[CurrentIndex];
            GameObject currentSelfieModeHeadGO = m_selfieModeHeadToGameObject[currentSelfieModeHead];
            currentSelfieModeHeadGO.SetActive(true);
        }

        public void HideCharacters()
		{
            for (int i = 0; i < m_availableSelfieModeHeads.Count; ++i)
            {
                SelfieModeHeads currentSelfieModeHead = m_availableSelfieModeHeads[i];
                GameObject currentSelfieModeHeadGO = m_selfieModeHeadToGameObject[currentSelfieModeHead];
                currentSelfieModeHeadGO.SetActive(false);
            }
        }
	}
}
