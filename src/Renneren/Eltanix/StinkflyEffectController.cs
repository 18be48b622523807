/*
 * Starts an animator effect when a blend shape weight on the character rises past a threshold. On
 * each frame it advances a cooldown timer. While the state is Record or Select and the current
 * character is unlocked, a weight above targetWeight on an active renderer sets Active true and
 * broadcasts SnapchatStart, at most once per cooldown and only when the transform effect allows
 * it. A weight at or below the threshold sets Active false.
 */
using UnityEngine;
using Gamelogic.Extensions;
using Renneren.EventSystem;

namespace Renneren.Eltanix
{
    public class StinkFlyEffectController : MonoBehaviour
    {
        public SkinnedMeshRenderer rend;

        public int blendShapeIndex;
        public int targetWeight = 110;
        public TransformEffect transformEffect;
        public float cooldown = 3.0f;
        /// <summary>
        /// This starts equal to cooldown, so after one frame's deltaTime the timer already exceeds
        /// it and the first trigger is not delayed.
        /// </summary>
        private float timer = 3.0f;
        private Animator anim;

        private bool delayHack;

        void Awake()
        {
            anim = GetComponent<Animator>();
        }

        private void Update()
        {
            timer += Time.deltaTime;
            
            if ((Singleton<StateManager>.Instance.stateMachine.CurrentState == StateManager.States.Record || Singleton<StateManager>.Instance.stateMachine.CurrentState == StateManager.States.Select) && DataCore.IsCharacterUnlocked(Singleton<CharacterManager>.Instance.currentCharacter))
            {
                if (rend.GetBlendShapeWeight(blendShapeIndex) > targetWeight && rend.gameObject.activeInHierarchy)
                {
                    // While the cooldown is still running, Active keeps whatever value it already
                    // had.
                    if (transformEffect.allowEffects && timer > cooldown)
                    {
                        Renneren.EventSystem.Messenger.Broadcast("SnapchatStart");
                        anim.SetBool("Active", true);
                        timer = 0.0f;
                    }
                }
                else
                {
                    anim.SetBool("Active", false);
                }
            }
        }
    }
}
