/*
 * Loops a pulsing glow on this Image. After delay, it fades out while shrinking to 0.7 scale over
 * speed seconds, then fades and grows back, and only the fade's completion starts the next cycle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OmnitrixGlow : MonoBehaviour {

    Image myImage;
    public float speed = 1.5f;
    public float delay = 0.75f;

    RectTransform myRT;

    // Use this for initialization
    void Start () {
        myImage = GetComponent<Image>();
        myRT = GetComponent<RectTransform>();
        // A zero-duration fade puts alpha at 1, so the first cycle starts fully visible.
        myImage.DOFade(1, 0);
        FadeSequence();
	}

    void FadeSequence(){
        myImage.DOFade(0, speed).SetDelay(delay).SetEase(Ease.InQuart).OnComplete(()=>{
            myImage.DOFade(1, speed).SetEase(Ease.InOutQuart).OnComplete(()=>{
                FadeSequence();
            });
        });

        myRT.DOScale(.7f, speed).SetDelay(delay).SetEase(Ease.InQuart).OnComplete(()=>{
            myRT.DOScale(1f, speed).SetEase(Ease.InOutQuart);
        });
    }
	
	// Update is called once per frame
	void Update () {
		
    }



}
