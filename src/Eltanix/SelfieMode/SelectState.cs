/*
 * The character-selection screen state. OnStart fades in the panel, enables the select buttons,
 * shows the video preview and the current head, clears the sub-mask, shows the omnitrix panel and
 * turns on tracking assistance. OnStop reverses the tracking and the mask. The previous/next
 * handlers step CharacterManager, then send CHARACTER_UNLOCKED or CHARACTER_LOCKED to the
 * NodeCanvas FSM on this object, depending on the saved unlock state of the new head.
 */
using DG.Tweening;
using NodeCanvas.Framework;
using NodeCanvas.StateMachines;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.SelfieMode
{
    [RequireComponent(typeof(GraphOwner))]
    public class SelectState : BaseState
    {
        private const string CHARACTER_UNLOCKED = "CHARACTER_UNLOCKED";
        private const string CHARACTER_LOCKED = "CHARACTER_LOCKED";
        public GameObject videoPreview;
        public CanvasGroup subMaskCG;
        public CanvasGroup omnitrixCG;
        public UserTrackingAssist userTrackingAssist;
        public Button[] selectButtons;
        public GameObject calibrationUI;

        private FSMOwner m_fsmOwner;

        private void Awake()
        {
            m_fsmOwner = GetComponent<FSMOwner>();
        }

        public override void OnStart()
        {
            base.OnStart();

            foreach (Button button in selectButtons)
            {
                button.interactable = true;
            }

            // All heads are hidden first, then only the current one is activated.
            CharacterManager.Instance.HideCharacters();

            videoPreview.SetActive(true);
            subMaskCG.DOFade(0, 0.5f);
            omnitrixCG.alpha = 1f;
            // Alpha is set directly instead of tweened, so the omnitrix panel is visible and
            // usable at once.
            ToggleCanvasGroup(omnitrixCG, true);
            userTrackingAssist.systemEnabled = true;

            CharacterManager.Instance.ShowCharacter();
        }

        public override void OnUpdate()
        {
            // This runs every frame while the state is active, so the calibration UI stays hidden
            // even if something else shows it.
            calibrationUI.SetActive(false);
        }

        public override void OnStop()
        {
            userTrackingAssist.systemEnabled = false;
            subMaskCG.DOFade(1, 0.5f);
            // The base fade-out runs last, after tracking is off and the sub-mask has started
            // fading back in.
            base.OnStop();
        }

        public void OnPreviousButton()
        {
            CharacterManager.Instance.PreviousCharacter();
            // The unlock check reads the head after the step, so the event describes the newly
            // selected head.
            if (Globals.SaveData.GetIsHeadUnlocked(CharacterManager.Instance.CurrentSelfieModeHead))
            {
                m_fsmOwner.SendEvent(CHARACTER_UNLOCKED);
            }
            else
            {
                m_fsmOwner.SendEvent(CHARACTER_LOCKED);
            }
        }

        public void OnNextButton()
        {
            CharacterManager.Instance.NextCharacter();
            if (Globals.SaveData.GetIsHeadUnlocked(CharacterManager.Instance.CurrentSelfieModeHead))
            {
                m_fsmOwner.SendEvent(CHARACTER_UNLOCKED);
            }
            else
            {
                m_fsmOwner.SendEvent(CHARACTER_LOCKED);
            }
        }
    }
}
