/*
 * Sets this object's CanvasGroup in Awake to fully shown and clickable, or to hidden and ignoring
 * input, depending on isActiveByDefault.
 */
using UnityEngine;

public class InitializeCG : MonoBehaviour
{

    CanvasGroup myCG;
    public bool isActiveByDefault;
    // Use this for initialization
    void Awake()
    {
        myCG = GetComponent<CanvasGroup>();

        if (isActiveByDefault)
        {
            myCG.alpha = 1;
            myCG.interactable = true;
            myCG.blocksRaycasts = true;
        }
        else
        {
            myCG.alpha = 0;
            myCG.interactable = false;
            myCG.blocksRaycasts = false;
        }

    }
}
