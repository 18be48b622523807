/*
 * Moves a UI element from its parent's origin to a random distant point while fading it to half
 * opacity, then fades it out and destroys its GameObject.
 */
using UnityEngine;
using DG.Tweening;

public class CometController : MonoBehaviour
{
    public RectTransform myRT;
    public CanvasGroup myCG;

    void Start()
    {
        myRT.localPosition = Vector3.zero;

        myCG.DOFade(.5f, 0.5f);
        myRT.DOLocalMove(new Vector3(randomX(), randomY(), 0f), Random.Range(.5f, 3f)).SetEase(Ease.Linear).OnComplete(()=> {
            myCG.DOFade(0f, .25f).OnComplete(()=> 
            {
                Destroy(gameObject);
            });
        });
    }

    float randomX()
    {
        float val = 0f;

        // The int overload of Random.Range excludes the upper bound, so the magnitude is 600 to
        // 1799. The sign flips with even odds. randomY does the same over 1000 to 2999.
        val = Random.Range(600, 1800);

        if (Random.value > .5f)
        {
            val *= -1f;
        }

        return val;
    }

    float randomY()
    {
        float val = 0f;

        val = Random.Range(1000, 3000);

        if (Random.value > .5f)
        {
            val *= -1f;
        }

        return val;
    }

    void Update()
    {
    }
}
