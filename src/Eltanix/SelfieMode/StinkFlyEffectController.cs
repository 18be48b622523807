/*
 * While a photo is being taken, each frame compares a face blend-shape weight to a threshold and
 * drives the Animator bool "Active", spacing plays with a timer that counts every frame, even
 * outside photo-taking.
 */
using UnityEngine;
using Gamelogic.Extensions;

namespace Eltanix.SelfieMode
{
    public class StinkFlyEffectController : MonoBehaviour
    {
        public SkinnedMeshRenderer rend;
        public int blendShapeIndex;
        public int targetWeight = 110;

        public float cooldown = 3.0f;
        /// <summary>
        /// Starting equal to cooldown lets the first crossing play at once, since after one frame
        /// timer is 3.0 plus deltaTime, which exceeds 3.0.
        /// </summary>
        private float timer = 3.0f;

        Animator anim;
        bool delayHack;

        public TransformEffect transformEffect;

        void Awake()
        {
            anim = GetComponent<Animator>();
        }

        void Update()
        {
            timer += Time.deltaTime;

            if (Singleton<StateManager>.Instance.stateMachine.CurrentState != SelfieMode.StateManager.States.Select)
                return;
            if (rend.GetBlendShapeWeight(blendShapeIndex) > targetWeight && rend.gameObject.activeInHierarchy)
            {
                if (transformEffect.allowEffects && timer > cooldown)
                {
                    anim.SetBool("Active", true);
                    timer = 0.0f;
                }
            }
            else
                anim.SetBool("Active", false);
        }
    }
}
