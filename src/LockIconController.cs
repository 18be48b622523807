/*
 * Plays a one-shot highlight on a UI image: it tints toward targetColor and scales by scaleAmount,
 * then yoyos back, so each pulse lasts twice effectSpeed. A flag ignores new requests until the
 * pulse finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;

public class LockIconController : MonoBehaviour 
{
	public float effectSpeed = 0.5f;
	public float scaleAmount = 1.1f;
	public Color targetColor = Color.red;
	public Color baseColor;

	private Image myImage;
	private RectTransform myRT;

	private bool isSequenceFinished = true;
	private float scaleCache;

	void Awake()
	{
		myImage = GetComponent<Image>();
		myRT = GetComponent<RectTransform>();

		scaleCache = myRT.localScale.x;

		myImage.color = baseColor;
	}

	public void HighlightSequence()
	{
		if(isSequenceFinished)
		{
			isSequenceFinished = false;

			myImage.DOColor(targetColor,effectSpeed)
				.SetLoops(2,LoopType.Yoyo);

			// With a start scale of 1 and scaleAmount 1.1, the icon grows to 1.1 and then returns.
			// Only this tween's completion clears the flag.
			myRT.DOScale(scaleCache*scaleAmount,effectSpeed)
				.SetLoops(2,LoopType.Yoyo)
				.OnComplete(() => 
					{
						isSequenceFinished = true;
					});
		}
	}
}
