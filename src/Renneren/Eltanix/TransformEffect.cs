/*
 * Plays the character transformation effect as a nested chain of DOTween delays tagged
 * "transformationEffect". The chain shows the overlay, broadcasts audio cues, tweens the
 * character's dissolve values to 0, scales a starburst in and out, and spawns comet and ray
 * prefabs. InitializeCharacter must run first: it finds the current character's renderers and sets
 * their material values to 1. StartSequence then tweens those values to 0 and sets allowEffects
 * back to true at the end, while ResetCharacter sets them straight to 0. Cleanup calls Reset to
 * restore the starburst and hide the overlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Gamelogic.Extensions;


namespace Renneren.Eltanix
{
    public class TransformEffect : MonoBehaviour
    {
        public CanvasGroup transformCG;

        public RectTransform scrollBackgroundRT;

        public GameObject starburst;
        /// <summary>
        /// Cached in Start; Reset and the sequence read them, so Start must run before either.
        /// </summary>
        private CanvasGroup starburstCG;
        private RectTransform starburstRT;

        public GameObject cometPrefab;
        public GameObject rayPrefab;
        public Transform spawnPoint;
        /// <summary>
        /// Seconds since the starburst began; both spawn coroutines stop rescheduling once this
        /// reaches 3.
        /// </summary>
        private float cometTimer;

        public float dissolveDuration = 1.0f;
        public float dissolveDelay = 2.0f;
        public float starburstInSpeed = 0.5f;

        /// <summary>
        /// The starburst's original scale, which Reset restores after the sequence scales it to 12
        /// and then 2.
        /// </summary>
        private Vector3 scaleCache;

        private SkinnedMeshRenderer characterSkinnedMeshRenderer;
        private SpriteRenderer characterSpriteRenderer;
        private GameObject character;

		/// <summary>
		/// False from StartSequence until the dissolve tween completes; StinkFlyEffectController
		/// checks this flag before triggering.
		/// </summary>
		public bool allowEffects = true;

		private void Awake ()
        {
            transformCG.alpha = 0.0f;
            ToggleCanvasGroup(transformCG, false);
		}

		// Use this for initialization
		void Start ()
        {
            starburstCG = starburst.GetComponent <CanvasGroup>();
            starburstRT = starburst.GetComponent <RectTransform>();
            scaleCache = starburstRT.localScale;
            starburstCG.alpha = 0.0f;
        }

        /// <summary>
        /// Unity also calls a method named Reset in the editor when the component is added or
        /// reset.
        /// </summary>
        void Reset ()
        {
            starburstCG.alpha = 0.0f;
            starburstRT.localScale = scaleCache;
            transformCG.alpha = 0.0f;
            ToggleCanvasGroup(transformCG, false);
        }

        public void InitializeCharacter()
        {
            // Stops any tweens tagged "previewSequence" before the materials are changed.
            DOTween.Kill ("previewSequence");

            characterSkinnedMeshRenderer = null;
            characterSpriteRenderer = null;
            character = null;

            character = Singleton<CharacterManager>.Instance.GetCharacterFace();

            if (character != null)
            {
                characterSkinnedMeshRenderer = character.GetComponentInChildren<SkinnedMeshRenderer>();
                if (characterSkinnedMeshRenderer != null)
                {
                    // sharedMaterial is the material asset itself, so every renderer using it sees
                    // this value.
                    characterSkinnedMeshRenderer.sharedMaterial.SetFloat("_DissolveAmount", 1.0f);
                }

                // Only character index 1 also has a sprite renderer driven by the effect.
                if (Singleton<Renneren.Eltanix.CharacterManager>.Instance.currentCharacter == 1)
                {
                    characterSpriteRenderer = character.GetComponentInChildren<SpriteRenderer>();
                    if (characterSpriteRenderer != null)
                    {
                        characterSpriteRenderer.sharedMaterial.SetFloat("_Cutoff", 1.0f);
                    }
                }
            }
        }

        public void ResetCharacter()
        {
            characterSkinnedMeshRenderer.sharedMaterial.SetFloat("_DissolveAmount", 0.0f);

            if (Singleton<Renneren.Eltanix.CharacterManager>.Instance.currentCharacter == 1)
            {
                characterSpriteRenderer = character.GetComponentInChildren<SpriteRenderer>();
                if (characterSpriteRenderer != null)
                {
                    characterSpriteRenderer.sharedMaterial.SetFloat("_Cutoff", 0.0f);
                }
            }
        }

		public void StartSequence ()
        {
			allowEffects = false;

			// Timeline with the defaults: at 2 s the overlay shows and cues play; the dissolve
			// starts at 4 s and ends at 5 s, re-enabling effects; the starburst grows from 2.1 s
			// to 2.6 s, returns at 5.1 s and shrinks until 5.4 s, when the overlay hides.
			DOTween.Sequence ().SetDelay (2.0f).SetId ("transformationEffect").OnComplete(() =>
			{
                transformCG.alpha = 1.0f;
                Renneren.EventSystem.Messenger.Broadcast("TrackingMusicStart");
                Renneren.EventSystem.Messenger.Broadcast("OmniTransform");
					// PlayRave plays if either music or sfx is enabled; an unset setting counts as
					// enabled.
					if (PlayerPrefsX.GetBool("musicEnabled", true) || PlayerPrefsX.GetBool("sfxEnabled", true))
                        Renneren.EventSystem.Messenger.Broadcast("PlayRave");

                DOTween.Sequence().SetDelay(dissolveDelay).SetId("transformationEffect")
					.OnComplete(() =>
                    {
                        if (characterSkinnedMeshRenderer != null)
                        {
    						characterSkinnedMeshRenderer.sharedMaterial.DOFloat(0.0f, "_DissolveAmount", dissolveDuration).SetId("transformationEffect").OnComplete(()=>{ allowEffects = true; });

                            // The sprite tween starts only when a skinned mesh was also found.
                            if (characterSpriteRenderer != null)
                            {
                                characterSpriteRenderer.sharedMaterial.DOFloat(0.0f, "_Cutoff", dissolveDuration).SetId("transofrmationEffect");
                            }
						}

                        Renneren.EventSystem.Messenger.Broadcast("OmniTransformDissolve");
                    });

                DOTween.Sequence ().SetDelay (0.1f).SetId ("transformationEffect").OnComplete (() =>
				{
                    // Reset when the starburst begins, so comets and rays, which start 0.5 s
                    // later, spawn for about 2.5 s.
                    cometTimer = 0;

					starburstCG.DOFade (1.0f, 0.1f).SetId ("transformationEffect");

					starburstRT.DOScale (new Vector3(12, 12, 12), starburstInSpeed).SetId ("transformationEffect").OnComplete (() =>
					{
						starburstCG.DOFade (0.0f, 0.5f);
						StartCoroutine (SpawnComets());
						StartCoroutine (SpawnRays());

                        // The delay is measured from the end of the scale-in: 2 + 1 - 0.5 = 2.5 s
                        // after 2.6 s gives 5.1 s, just after the dissolve ends.
                        DOTween.Sequence().SetDelay(dissolveDelay + dissolveDuration - starburstInSpeed).SetId("transformationEffect").OnComplete(() =>
                        {
                            starburstCG.DOFade(1.0f, 0.1f).SetId("transformationEffect");

							starburstRT.DOScale (new Vector3 (2, 2, 2), 0.3f).SetId ("transformationEffect").OnComplete (() =>
							{
								transformCG.alpha = 0.0f;
							});
                        });
					});
				});
			});
		}

        void Update ()
        {
            cometTimer += Time.deltaTime;
        }

		IEnumerator SpawnRays ()
		{
			// Each call instantiates one prefab under spawnPoint and schedules the next call as a
			// new coroutine after a random 0.2–0.3 s.
			GameObject comet = Instantiate (rayPrefab, spawnPoint);

			yield return new WaitForSeconds (Random.Range(0.2f, 0.3f));
			if (cometTimer < 3.0f)
			{
				StartCoroutine(SpawnRays());
			}
		}


        
		IEnumerator SpawnComets ()
        {
			// Comets repeat faster than rays, every 0.05–0.1 s, under the same 3 s cut-off.
			GameObject comet = Instantiate (cometPrefab, spawnPoint);

			yield return new WaitForSeconds (Random.Range(0.05f, 0.1f));
			if (cometTimer < 3.0f)
			{
				StartCoroutine(SpawnComets());
			}
		}

		public void Cleanup ()
        {
            Reset ();
		}

        /// <summary>
        /// Changes only input and raycast blocking; callers set alpha separately.
        /// </summary>
        public void ToggleCanvasGroup(CanvasGroup cg, bool state)
        {
            cg.interactable = state;
            cg.blocksRaycasts = state;
        }
    }
}
