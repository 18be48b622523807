using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RecordButtonAnimator : MonoBehaviour {

    public Image hitBackground;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnRecordButton() {
        DOTween.Sequence()
                .Join(hitBackground.DOFade(1, .25f))
                .AppendInterval(3)
                .Append(hitBackground.DOFade(0, 0));
		
    }
}
