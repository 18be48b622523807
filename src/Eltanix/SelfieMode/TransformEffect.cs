/*
 * Runs a timed transformation effect for the current selfie head. InitializeCharacter pushes the
 * head's dissolve shader values to 1. StartSequence then chains DOTween delays that show the
 * transform overlay, burst a starburst, spray comet and ray prefabs, tween the dissolve values
 * back to 0 and hide the overlay again. allowEffects is cleared for the run and set again only
 * when the dissolve tween ends. cometTimer advances in Update and is zeroed when the starburst
 * starts, and it is what stops the spawners; Start must have run before StartSequence because the
 * starburst components are cached there.
 */
using UnityEngine;
using DG.Tweening;

namespace Eltanix.SelfieMode
{
    public class TransformEffect : MonoBehaviour
    {
        public CanvasGroup transformCG;
        public RectTransform scrollBackgroundRT;
        public GameObject starburst;
        /// <summary>
        /// Length in seconds of the dissolve tween; it is also part of the wait before the closing
        /// starburst.
        /// </summary>
        public float dissolveDuration = 1;
        /// <summary>
        /// Seconds between the overlay appearing and the dissolve starting, so with the defaults
        /// the dissolve runs from 4 s to 5 s after StartSequence.
        /// </summary>
        public float dissolveDelay = 2;
        /// <summary>
        /// Seconds for the starburst to scale up to 12; it is subtracted from the closing wait so
        /// the closing burst begins about when the dissolve ends.
        /// </summary>
        public float starburstInSpeed = 0.5f;
        /// <summary>
        /// Cleared by StartSequence and set again only in the dissolve tween's completion, so it
        /// stays false if the head had no SkinnedMeshRenderer.
        /// </summary>
        public bool allowEffects = true;

        public GameObject cometPrefab;
        public GameObject rayPrefab;
        public Transform spawnPoint;

        private CanvasGroup starburstCG;
        private RectTransform starburstRT;

        /// <summary>
        /// Seconds since the opening starburst began; the spawner coroutines stop re-launching once
        /// it reaches 3.
        /// </summary>
        private float cometTimer;
        /// <summary>
        /// Starburst scale as captured in Start, restored by Reset.
        /// </summary>
        private Vector3 scaleCache;

        private SkinnedMeshRenderer characterSkinnedMeshRenderer;
        private SpriteRenderer characterSpriteRenderer;
        private GameObject character;

        void Awake()
        {
            // The overlay starts fully transparent and, through ToggleCanvasGroup, ignores input
            // and raycasts.
            transformCG.alpha = 0;
            ToggleCanvasGroup(transformCG, false);
        }

        void Start()
        {
            starburstCG = starburst.GetComponent<CanvasGroup>();
            starburstRT = starburst.GetComponent<RectTransform>();
            // Captured before any tween runs so Reset can put back the original scale.
            scaleCache = starburstRT.localScale;

            starburstCG.alpha = 0;
        }

        void Reset()
        {
            // Returns the starburst and overlay to their Start and Awake state; Cleanup delegates
            // here.
            starburstCG.alpha = 0;
            starburstRT.localScale = scaleCache;

            transformCG.alpha = 0;
            ToggleCanvasGroup(transformCG, false);
        }

        public void InitializeCharacter()
        {
            // Stops tweens tagged with the preview id before the head's materials are changed.
            DOTween.Kill("previewSequence");

            // Clearing first means a head without a renderer or sprite leaves these null rather
            // than pointing at the previous head.
            characterSkinnedMeshRenderer = null;
            characterSpriteRenderer = null;
            character = null;

            character = CharacterManager.Instance.CurrentSelfieModeHeadGameObject;

            if (character != null)
            {
                characterSkinnedMeshRenderer = character.GetComponentInChildren<SkinnedMeshRenderer>();
                if (characterSkinnedMeshRenderer != null)
                {
                    // Writing through sharedMaterial changes the material every renderer using it
                    // shares; StartSequence later tweens this value from 1 to 0.
                    characterSkinnedMeshRenderer.sharedMaterial.SetFloat("_DissolveAmount", 1);
                }

                // Only this head has a SpriteRenderer _Cutoff driven; for other heads
                // characterSpriteRenderer stays null and StartSequence skips it.
                if (CharacterManager.Instance.CurrentSelfieModeHead == SelfieModeHeads.CLASSIC_HEATBLAST)
                {
                    characterSpriteRenderer = character.GetComponentInChildren<SpriteRenderer>();
                    if (characterSpriteRenderer != null)
                    {
                        characterSpriteRenderer.sharedMaterial.SetFloat("_Cutoff", 1);
                    }
                }
            }
        }

        public void ResetCharacter()
        {
            // Sets both values straight to 0 without tweening; InitializeCharacter must have found
            // a SkinnedMeshRenderer, because the field is used here without a check.
            characterSkinnedMeshRenderer.sharedMaterial.SetFloat("_DissolveAmount", 0);

            if (CharacterManager.Instance.CurrentSelfieModeHead == SelfieModeHeads.CLASSIC_HEATBLAST)
            {
                characterSpriteRenderer = character.GetComponentInChildren<SpriteRenderer>();
                if (characterSpriteRenderer != null)
                {
                    characterSpriteRenderer.sharedMaterial.SetFloat("_Cutoff", 0);
                }
            }
        }

        /// <summary>
        /// With default values, the overlay shows at 2 s and the starburst fades in and scales to
        /// 12 from 2.1 s to 2.6 s. Comets and rays spawn from 2.6 s until cometTimer reaches 3, at
        /// about 5.1 s. The dissolve runs from 4 s to 5 s and then restores allowEffects. The
        /// closing starburst scales to 2 from 5.1 s, and the overlay hides at 5.4 s. Empty
        /// sequences with SetDelay act as timers whose OnComplete fires after the delay.
        /// </summary>
        public void StartSequence()
        {
            // Prevent users from transforming back to original head while transforming
            allowEffects = false;

            // Tagging with the transformationEffect id lets DOTween.Kill stop these timers and
            // tweens by that id.
            DOTween.Sequence()
                .SetDelay(2)
                .SetId("transformationEffect")
                .OnComplete(
                    delegate
                    {
                        transformCG.alpha = 1;

                        // The dissolve branch here and the starburst branch below both start from
                        // this moment and run in parallel.
                        DOTween.Sequence()
                            .SetDelay(dissolveDelay)
                            .SetId("transformationEffect")
                            .OnComplete(
                                delegate
                                {
                                    // The sprite cutoff tween is nested inside this check, so a
                                    // sprite only dissolves when a SkinnedMeshRenderer was also
                                    // found.
                                    if (characterSkinnedMeshRenderer != null)
                                    {
                                        characterSkinnedMeshRenderer.sharedMaterial.DOFloat(0, "_DissolveAmount", dissolveDuration)
                                        .SetId("transformationEffect")
                                            .OnComplete(
                                                delegate
                                                {
                                                    allowEffects = true;
                                                }
                                        );

                                        if (characterSpriteRenderer != null)
                                        {
                                            characterSpriteRenderer.sharedMaterial.DOFloat(0f, "_Cutoff", dissolveDuration)
                                                .SetId("transofrmationEffect");
                                        }
                                    }
                                }
                        );

                        DOTween.Sequence()
                            .SetDelay(0.1f)
                            .SetId("transformationEffect")
                            .OnComplete(
                                delegate
                                {
                                    // Zeroed 0.1 s after the overlay appears, so the spawners,
                                    // which start 0.5 s later with the default starburstInSpeed,
                                    // run for about 2.5 s more.
                                    cometTimer = 0;
                                    starburstCG.DOFade(1, 0.1f)
                                        .SetId("transformationEffect");

                                    starburstRT.DOScale(new Vector3(12, 12, 12), starburstInSpeed)
                                        .SetId("transformationEffect")
                                            .OnComplete(
                                                delegate
                                                {
                                                    starburstCG.DOFade(0, 0.5f);

                                                    // Both spawners run side by side, and each
                                                    // re-launches itself until cometTimer reaches 3.
                                                    StartCoroutine(SpawnComets());
                                                    StartCoroutine(SpawnRays());

                                                    // Waits 2 + 1 − 0.5 = 2.5 s with the defaults, so
                                                    // the closing burst starts at about 5.1 s, just
                                                    // after the dissolve ends at 5 s.
                                                    DOTween.Sequence()
                                                        .SetDelay(dissolveDelay + dissolveDuration - starburstInSpeed)
                                                        .SetId("transformationEffect")
                                                        .OnComplete(
                                                            delegate
                                                            {
                                                                starburstCG.DOFade(1, 0.1f)
                                                                .SetId("transformationEffect");

                                                                starburstRT.DOScale(new Vector3(2, 2, 2), 0.3f)
                                                                    .SetId("transformationEffect")
                                                                    .OnComplete(
                                                                        delegate
                                                                        {
                                                                            // Hiding the overlay here ends the visible sequence.
                                                                            transformCG.alpha = 0;
                                                                        }
                                                                );
                                                            }
                                                        );
                                                }
                                        );
                                }
                        );
                    }
                );
        }

        void Update()
        {
            // Runs every frame, not only during the effect; only the reset at the starburst makes
            // the count meaningful.
            cometTimer += Time.deltaTime;
        }

        /// <summary>
        /// Instantiates one ray under spawnPoint, waits 0.2–0.3 s, then starts a fresh coroutine
        /// while cometTimer is below 3; over about 2.5 s that gives roughly 8 to 12 rays.
        /// </summary>
        System.Collections.IEnumerator SpawnRays()
        {
            Instantiate(rayPrefab, spawnPoint);

            yield return new WaitForSeconds(Random.Range(0.2f, 0.3f));

            if (cometTimer < 3)
            {
                StartCoroutine(SpawnRays());
            }
        }

        /// <summary>
        /// Follows the same pattern as SpawnRays with a 0.05–0.1 s gap, giving roughly 25 to 50
        /// comets over about 2.5 s.
        /// </summary>
        System.Collections.IEnumerator SpawnComets()
        {
            Instantiate(cometPrefab, spawnPoint);

            yield return new WaitForSeconds(Random.Range(0.05f, 0.1f));

            if (cometTimer < 3)
            {
                StartCoroutine(SpawnComets());
            }
        }

        public void Cleanup()
        {
            Reset();
        }

        /// <summary>
        /// Only input and raycast blocking are switched here; visibility stays with the group's
        /// alpha, which callers set separately.
        /// </summary>
        public void ToggleCanvasGroup(CanvasGroup cg, bool state)
        {
            cg.interactable = state;
            cg.blocksRaycasts = state;
        }
    }
}
