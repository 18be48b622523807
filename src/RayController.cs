/*
 * Animates one spawned ray once and then removes it. It resets to unit scale at the parent's
 * origin, fades to 0.8, and stretches to ten times its width over 0.5 to 3 seconds. It then fades
 * out over 0.25 seconds and destroys its GameObject.
 */
using DG.Tweening;
using UnityEngine;

public class RayController : MonoBehaviour {

    public RectTransform myRT;
    public CanvasGroup myCG;
	// Use this for initialization
	void Start () {
        myRT.DOScale(new Vector3(1f,1f,1f),0);
        myRT.localPosition = (Vector3.zero);
        // A zero-duration tween snaps the rotation to a random angle between 0 and 360 degrees.
        myRT.DOLocalRotate(new Vector3(0,0,Random.Range(0f,360f)), 0, RotateMode.Fast);
        myCG.DOFade(.8f, .25f);

        myRT.DOScaleX(10, Random.Range(.5f,3f)).SetEase(Ease.Linear).OnComplete(()=>{

            myCG.DOFade(0, .25f).OnComplete(()=>{
                Destroy(this.gameObject);
            });
            
        });
	}

    float randomX()
    {
        float x = 0;
        x = Random.Range(600, 1800);

        if (Random.value > .5f)
        {
            x *= -1;
        }

        return x;
    }

    float randomY()
    {
        float y = 0;
        y = Random.Range(1000, 3000);

        if (Random.value > .5f)
        {
            y *= -1;
        }

        return y;
    }

	// Update is called once per frame
	void Update () {
	}
}
