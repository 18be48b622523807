namespace Eltanix.Gameplay
{
	using UnityEngine;

	public class InstantiateOrGetCharacterData : MonoBehaviour
	{
		private CharacterData m_characterData;

		public CharacterData Data
		{
			get
			{
				// NOTE: Lazy instantiate
				if (!m_characterData)
				{
					// NOTE: We're using a non-static "singleton" instance in order to 
					// maintain data between levels. In the event that they shift this to a
					// MonoBehaviour persistent state, shift this script out as well.
					GameObject dataGameObject = GameObject.FindGameObjectWithTag("CharacterData");
					if (dataGameObject)
					{
						m_characterData = dataGameObject.GetComponent<CharacterData>();
					}
					else
					{
						dataGameObject = new GameObject("Character Data (Singleton)");
						dataGameObject.tag = "CharacterData";

						m_characterData = dataGameObject.AddComponent<CharacterData>();
						DontDestroyOnLoad(dataGameObject);
					}
				}

				return m_characterData;
			}
		}
	}
}
