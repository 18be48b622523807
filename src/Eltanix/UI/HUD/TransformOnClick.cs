/*
 * Turns a click on the portrait button into a transformation request. The character in this
 * object's slot is resolved to a form type and passed to the Omnitrix on the main camera.
 */
using Eltanix.Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.HUD
{
    /// <summary>
    /// Attempts to transform to the character represented by this object
    /// when the <see cref="Button"/> attached to this object is clicked
    /// </summary>
    [RequireComponent(typeof(InstantiateOrGetCharacterData))]
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(CharacterSlotInfo))]
    public class TransformOnClick : MonoBehaviour
    {
        private Button m_button;
        private CharacterSlotInfo m_characterSlotInfo;
        private InstantiateOrGetCharacterData m_characterData;

        private void Awake()
        {
            m_button = GetComponent<Button>();
            m_characterSlotInfo = GetComponent<CharacterSlotInfo>();
            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
        }

        private void Start()
        {
            m_button.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            m_button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            // The camera and Omnitrix are looked up on every click rather than cached. If either
            // is missing, or the slot does not resolve to a form type, the click does nothing.
            var mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if (mainCamera)
            {
                var omnitrix = mainCamera.GetComponent<Gameplay.Omnitrix>();
                AlienFormType type;
                if (omnitrix && SelectedAlienExtension.TryGetAlienFormType(m_characterData.Data.GetCharacterInSlot(m_characterSlotInfo.Slot), out type))
                {
                    omnitrix.TransformToAlien(type);
                }
            }
        }
    }
}
