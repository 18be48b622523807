/*
 * A full-screen reveal effect with a cooldown. StartEffect runs only if effectCooldown seconds
 * have passed since the last run. After appendDelay the effect image is made opaque, the mask
 * grows from zero to 4000×4000 over 0.6 s, and the image then fades out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Eltanix.SelfieMode
{
	public class FourArmsScreenEffectController : MonoBehaviour 
	{
		public RectTransform maskRT;
		public Image effectImage;
		
		/// <summary>
		/// Starting the timer at 3 lets the first StartEffect pass at once with the default
		/// cooldown.
		/// </summary>
		private float m_timer = 3;
		public float effectCooldown = 3f;
		public float appendDelay = 1f;
		
		void Awake ()
		{
			maskRT.DOSizeDelta(Vector2.zero, 0f);
		}

		public void StartEffect ()
		{
			if (m_timer >= effectCooldown)
			{
				m_timer = 0;
				EffectSequence();
			}
		}

		void EffectSequence ()
		{
			// An empty sequence with a delay works as a timer. With the defaults, the whole effect
			// runs 1 + 0.6 + 1 + 1 = 3.6 s.
			DOTween.Sequence().SetDelay(appendDelay).OnComplete(()=> 
			{
				effectImage.DOFade(1f, 0f);
				maskRT.DOSizeDelta(Vector2.zero, 0f);
				maskRT.DOSizeDelta(new Vector2(4000f, 4000f), 0.6f).SetEase(Ease.OutQuart).OnComplete(()=> 
				{
					effectImage.DOFade(0f, 1f).SetEase(Ease.Linear).SetDelay(1f);
				});
			});
		}
		
		void Update ()
		{
			m_timer += Time.deltaTime;
		}
	}
}
