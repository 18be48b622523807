/*
 * Shows the tracker's Frame texture on this RawImage at native size after a two-second delay, and
 * logs the image dimensions at start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class gettexture : MonoBehaviour
{
    RawImage myRI;
    public RennerenVisageTracker tracker;
    RectTransform myRT;
    void Start()
    {
        myRI = GetComponent<RawImage>();
        myRT = GetComponent<RectTransform>();

        Debug.Log(tracker.ImageHeight);
        Debug.Log(tracker.ImageWidth);
        // An empty sequence with SetDelay acts only as a two-second timer before the callback
        // runs.
        DOTween.Sequence().SetDelay(2f).OnComplete(() =>
        {
            Debug.Log(tracker.Frame.dimension);
            myRI.texture = tracker.Frame;
            myRI.SetNativeSize();
        });
    }
    void Update()
    {

    }

  


}
