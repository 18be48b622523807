/*
 * Fades a CanvasGroup according to one character's unlock state and reapplies the alpha whenever
 * the save data reports a change. CanvasGroup alpha multiplies into every child graphic, so the
 * whole group dims together.
 */
using Eltanix.Gameplay;
using Eltanix.Save;
using UnityEngine;

namespace Eltanix.UI
{
    [RequireComponent(typeof(CanvasGroup))]
    public class SetAlphaIfCharacterUnlocked : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The alpha value to use if the character is unlocked")]
        private float m_unlockedAlphaValue;
        [SerializeField]
        [Tooltip("The alpha value to use if the character is locked")]
        private float m_lockedAlphaValue;
        [SerializeField]
        [Tooltip("The character whose unlock status will be used")]
        private AlienFormType m_alienFormType;

        private CanvasGroup m_canvasGroup;

        private void Awake()
        {
            m_canvasGroup = GetComponent<CanvasGroup>();
        }

        private void Start()
        {
            // Runs the handler once with the current save before listening, so the alpha is
            // correct from the first frame. The listener is removed in OnDestroy.
            OnSaveDataModified(Globals.SaveData);
            Globals.SaveData.OnSaveDataModified.AddListener(OnSaveDataModified);
        }

        private void OnDestroy()
        {
            Globals.SaveData.OnSaveDataModified.RemoveListener(OnSaveDataModified);
        }

        private void OnSaveDataModified(SaveData data)
        {
            bool isUnlocked = data.GetIsCharacterUnlocked(m_alienFormType);
            m_canvasGroup.alpha = isUnlocked ? m_unlockedAlphaValue : m_lockedAlphaValue;
        }
    }
}
