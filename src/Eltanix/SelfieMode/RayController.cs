/*
 * One-shot UI ray. It starts centred at scale 1 with a random Z angle and fades to 0.8 alpha. It
 * stretches along X to 10 over 0.5–3 s, then fades out and destroys its own GameObject.
 */
using DG.Tweening;
using UnityEngine;

namespace Eltanix.SelfieMode
{
	public class RayController : MonoBehaviour 
	{
		public RectTransform myRT;
		public CanvasGroup myCG;
		
		// Use this for initialization
		void Start () 
		{
			myRT.DOScale(new Vector3(1f, 1f, 1f), 0f);
			myRT.localPosition = Vector3.zero;
			// DOLocalRotate with zero duration applies the random angle at once.
			myRT.DOLocalRotate(new Vector3(0f, 0f, Random.Range(0f, 360f)), 0f);
			myCG.DOFade(0.8f, 0.25f);
			
			myRT.DOScaleX(10f, Random.Range(0.5f, 3.0f)).SetEase(Ease.Linear).OnComplete(() => 
			{
				myCG.DOFade(0f, 0.25f).OnComplete(() => 
				{
					Destroy(this.gameObject);
				});
			});
		}

		float randomX ()
		{
			float n = 0;

			n = Random.Range(600, 1800);

			if (Random.value > 0.5f)
			{
				n *= -1;
			}

			return n;
		}

		float randomY ()
		{
			float n = 0;
			
			n = Random.Range(1000, 3000);
			
			if (Random.value > 0.5f)
			{
				n *= -1;
			}
			
			return n;
		}
	}
}
