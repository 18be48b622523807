/*
 * Plays a scrolling-texture overlay when blendshape 1 rises above threshold while in the Select
 * state and effects are allowed, and starts the Four Arms screen effect at the same time. The
 * overlay plays for about duration seconds. The same timer sets the wait before the next trigger.
 */
using UnityEngine;
using System.Collections;
using Eltanix.SelfieMode;

namespace TorbeDor
{
	public class ScrollNormalSimpleRenneren : MonoBehaviour 
	{
	    public FourArmsScreenEffectController screenEffect;
	    
		[SerializeField] private Material _target;
		[SerializeField] private float _SpeedX = 0f;
		[SerializeField] private float _SpeedY = 0f;

		public Renderer effectRenderer;
		
        public bool playEffect = false;
        public float duration = 5f;
        public float timer = 0f;
        public SkinnedMeshRenderer rend;
        public float threshold = 120f;
        
	    public bool isPlaying;
        
        private bool frameFinished = true;

        public TransformEffect transformEffect;
        
		void Start () 
        {
        	effectRenderer.gameObject.SetActive(false);
        }
		
		void Update ()
        {
			// The timer advances only while in Select and while the head is active, so a hidden
			// head pauses it.
			if (StateManager.Instance.stateMachine.CurrentState == StateManager.States.Select && rend.gameObject.activeInHierarchy)
			{
				timer += Time.deltaTime;
			
                if (rend.GetBlendShapeWeight(1) > threshold)
                {
                    if (transformEffect.allowEffects)
                    {
                        // The timer was reset to 0 at the last start, so with duration 5 a new
                        // trigger needs more than 5 s of active time.
                        if (!isPlaying && frameFinished && timer > duration)
                        {
                            timer = 0;
                            
                            // Called first so the texture offsets restart from zero on each play.
                            StopEffect();
                            effectRenderer.gameObject.SetActive(true);
                            StartCoroutine(PlayEffect());
                            screenEffect.StartEffect();
                        }
                    }
                }
		    }
		}
		
		/// <summary>
		/// Each run advances the main and _BumpMap offsets by one frame of scroll. It then waits
		/// for the end of the frame and starts itself again while isPlaying. It stops the effect
		/// once timer passes duration or the head becomes inactive.
		/// </summary>
		IEnumerator PlayEffect ()
		{
		    isPlaying = true;
			frameFinished = false;
		    
			float offsetX = Time.deltaTime * _SpeedX;
			float offsetY = Time.deltaTime * _SpeedY;

			effectRenderer.material.mainTextureOffset += new Vector2(offsetX, offsetY);
			// The bump map is set to the new main offset plus one more step, so it stays one step
			// ahead of the main texture.
			effectRenderer.material.SetTextureOffset("_BumpMap", effectRenderer.material.mainTextureOffset + new Vector2(offsetX, offsetY));

            if (timer > duration)
			{
				StopEffect();
			}

			yield return new WaitForEndOfFrame();
			
            if (isPlaying)
            {
                if (rend.gameObject.activeInHierarchy)
                {
                    StartCoroutine(PlayEffect());
                }
                else
                {
                    StopEffect();
                }
            }
			
			frameFinished = true;
		}

		void StopEffect ()
		{
			isPlaying = false;
			effectRenderer.material.mainTextureOffset = Vector2.zero;
			effectRenderer.material.SetTextureOffset("_BumpMap", Vector2.zero);
			effectRenderer.gameObject.SetActive(false);
		}
	}
}
