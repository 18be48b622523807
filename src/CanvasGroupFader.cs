using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupFader : MonoBehaviour
{
	public float fadeDuration = 0.5f;

	private CanvasGroup canvasGroup;

	private CanvasGroup Group
	{
		get
		{
			if (canvasGroup == null) canvasGroup = GetComponent<CanvasGroup>();
			return canvasGroup;
		}
	}

	public void FadeIn()
	{
		Fade(1f);
	}

	public void FadeOut()
	{
		Fade(0f);
	}

	public void SetToMax()
	{
		Group.DOKill();
		Group.alpha = 1f;
	}

	private void Fade(float alpha)
	{
		Group.DOKill();
		Group.DOFade(alpha, fadeDuration).SetUpdate(true);
	}
}
