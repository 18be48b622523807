/*
 * Rotates its RectTransform in 90-degree steps with a half-second tween. The first turn is 45
 * degrees in the chosen direction, and requests made while a tween runs are dropped.
 */
using UnityEngine;
using DG.Tweening;

public class XpLightController : MonoBehaviour
{

    RectTransform myRT;
    bool isRotating;
    bool isFirstRotate = true;
    void Start()
    {
        myRT = GetComponent<RectTransform>();
    }

    public void RotateLeft()
    {
        Rotate(myRT.localRotation.eulerAngles.z + 90);
    }

    public void RotateRight()
    {
        Rotate(myRT.localRotation.eulerAngles.z - 90);
    }

    /// <summary>
    /// amount is an absolute z angle. From 0, the first RotateLeft gives 45 instead of 90, and a
    /// later one gives 45 + 90 = 135.
    /// </summary>
    private void Rotate(float amount)
    {
        if (isFirstRotate)
        {
            if (amount > 0)
            {
                amount = 45;
            }
            else
            {
                amount = -45;
            }

            isFirstRotate = false;
        }

        if (!isRotating)
        {
            isRotating = true;
            myRT.DOLocalRotate(new Vector3(0, 0, amount), .5f).SetEase(Ease.OutCirc).OnComplete(() =>
            {
                isRotating = false;
            });
        }
    }
}
