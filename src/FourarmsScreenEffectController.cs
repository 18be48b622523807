/*
 * Plays a screen effect that grows a mask from zero to 4000 by 4000 after a delay, then fades the
 * effect image out. A timer enforces a cooldown between runs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FourarmsScreenEffectController : MonoBehaviour
{
    public RectTransform maskRT;
    public Image effectImage;

    public float effectCooldown = 3f;
    public float appendDelay = 1f;

    /// <summary>
    /// Starts equal to the default cooldown, so the first StartEffect call is accepted at once.
    /// </summary>
    float timer = 3f;

    void Awake()
    {
        maskRT.DOSizeDelta(Vector2.zero, 0f);
    }

    public void StartEffect()
    {
        if (timer >= effectCooldown)
        {
            timer = 0f;
            EffectSequence();
        }
    }

    void EffectSequence()
    {
        // This empty sequence serves only as a timer that fires after appendDelay seconds.
        DOTween.Sequence().SetDelay(appendDelay).OnComplete(()=> 
        {

            effectImage.DOFade(1f, 0f);
            maskRT.DOSizeDelta(Vector2.zero, 0f);
            float time = 0.6f;

            maskRT.DOSizeDelta(new Vector2(4000f, 4000f), time).SetEase(Ease.InQuint).OnComplete(()=> 
            {
                effectImage.DOFade(0f, 1f).SetEase(Ease.Linear).SetDelay(1f);
            });
        });
    }
	
	void Update ()
    {
        timer += Time.deltaTime;
    }
}
