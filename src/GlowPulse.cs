/*
 * Loops an Image's alpha between 0 and targetOpacity with DOTween while the object is enabled.
 * Every tween is tagged with an id built from the instance ID, so the loop can be killed on
 * disable or restart.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GlowPulse : MonoBehaviour
{
    private Image myImage;
    public float targetOpacity = 1.0f;

    // Use this for initialization
    private void Start()
    {
        myImage = GetComponent<Image>();
        // OnEnable runs before Start, while myImage is still null, so the guard returns; Start
        // therefore calls it once to begin the loop.
        OnEnable();
    }

    private void FadeSequence()
    {
        myImage.DOFade(0, 1.0f)
            .SetDelay(0.5f)
            .SetEase(Ease.InQuart)
            .SetId(gameObject.GetInstanceID().ToString() + "glowPulse")
            .OnComplete(() =>
            {
                myImage.DOFade(targetOpacity, 1.0f)
                .SetEase(Ease.InOutQuart)
                .SetId(gameObject.GetInstanceID().ToString() + "glowPulse")
                .OnComplete(() =>
                {
                    FadeSequence();
                });
            });
    }

    public void OnEnable()
    {
        if (myImage == null) return;
        // Kills any running loop first so re-enabling never stacks a second chain of tweens.
        DOTween.Kill(gameObject.GetInstanceID().ToString() + "glowPulse");
        myImage.DOFade(1, 0);
        FadeSequence();
    }

    public void OnDisable()
    {
        DOTween.Kill(gameObject.GetInstanceID().ToString() + "glowPulse");
        myImage.DOFade(1, 0);
    }
}
