/*
 * Pulses an Image's color endlessly with DOTween, between its starting color and targetColor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ColorPulse : MonoBehaviour
{
	private Image myImage;
	public Color targetColor;
	private Color colorCache;

	// Use this for initialization
	private void Start()
	{
		myImage = GetComponent<Image>();
		colorCache = myImage.color;

		myImage.DOFade(1, 0);

		FadeSequence();
	}

	private void FadeSequence()
	{
		// After a half-second delay it takes one second back to the cached color, then one second
		// to targetColor, and that completion callback restarts the cycle.
		myImage.DOColor(colorCache, 1.0f).SetDelay(0.5f).SetEase(Ease.InQuart).OnComplete(() =>
		{
			myImage.DOColor(targetColor, 1.0f).SetEase(Ease.InOutQuart).OnComplete(() =>
			{
				FadeSequence();
			});
		});
	}

	// Update is called once per frame
	private void Update()
	{

	}
}
