/*
 * Loops a rotation hint: snap to 45 degrees, fade in over 0.25 s, turn to 135 degrees over 1.5 s,
 * fade out and repeat. StartSequence kills running tweens first. StopSequence only sets a flag
 * checked after the fade-out, so the current cycle finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RotateAnimator : MonoBehaviour {


    RectTransform myRT;
    Image myImage;
    bool killSequence;
    private void Awake()
    {
        myRT = GetComponent<RectTransform>();
        myImage = GetComponent<Image>();
    }

	void Sequence()
    {
        
        myRT.DOLocalRotate(new Vector3(0,0,45),0, RotateMode.Fast);

        myImage.DOFade(1, .25f).OnComplete(()=>{
            myRT.DOLocalRotate(new Vector3(0,0,135),1.5f, RotateMode.Fast).OnComplete(()=>{
                myImage.DOFade(0, .25f).OnComplete(()=>{
                    if(!killSequence)
                        Sequence();

                });
            });
        });
        
    }

    public void StartSequence(){

        killSequence = false;
        myRT.DOKill();
        myImage.DOKill();
        Sequence();
    }

    public void StopSequence(){
        killSequence = true;
    }
}
