/*
 * One-shot UI comet. It starts at the parent's centre, fades to half alpha, moves linearly to a
 * random far point over 0.5–3 s, then fades out and destroys its own GameObject.
 */
using DG.Tweening;
using UnityEngine;

namespace Eltanix.SelfieMode
{
	public class CometController : MonoBehaviour 
	{
		public RectTransform myRT;
		public CanvasGroup myCG;
		
		// Use this for initialization
		void Start () 
		{
			myRT.localPosition = Vector3.zero;
			myCG.DOFade(0.5f, 0.5f);
			
			myRT.DOLocalMove(new Vector3(randomX(), randomY()), Random.Range(0.5f, 3.0f), false).SetEase(Ease.Linear).OnComplete(() => 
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

			// The Random.Range int overload excludes the maximum, so the value is 600–1799 with a
			// random sign.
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
			
			// Gives 1000–2999 with a random sign, the same way as randomX.
			n = Random.Range(1000, 3000);
			
			if (Random.value > 0.5f)
			{
				n *= -1;
			}
			
			return n;
		}
	}
}
