/*
 * Base behaviour for a UI screen shown through a CanvasGroup. Start hides the group and makes it
 * non-interactive. OnStart fades it in at once, OnUpdate does nothing, and OnStop makes it
 * non-interactive and transparent. Subclasses override these hooks and call base.
 */
using DG.Tweening;
using UnityEngine;

namespace Eltanix.SelfieMode
{
	public class BaseState : MonoBehaviour
	{
		public bool usesTracking;
		public CanvasGroup myCG;
		
		void Start ()
		{
			Initialize();
		}

		public virtual void OnStart ()
		{
			FadeIn();
		}

		public virtual void OnUpdate ()
		{
		
		}

		public virtual void OnStop ()
		{
			FadeOut();
		}

		public void Initialize ()
		{
			if (myCG != null)
			{
				myCG.alpha = 0f;
				ToggleCanvasGroup(myCG, false);
			}
		}

		public void FadeOut ()
		{
			ToggleCanvasGroup(myCG, false);
			myCG.DOFade(0f, 0f);
		}

		public void FadeIn ()
		{
			// The group becomes interactive only in OnComplete, after the zero-length fade has set
			// alpha to 1.
			myCG.DOFade(1f, 0f).OnComplete(() => {
				ToggleCanvasGroup(myCG, true);
			});
		}

		public void ToggleCanvasGroup (CanvasGroup cg, bool state)
		{
			cg.interactable = state;
			cg.blocksRaycasts = state;
		}
	}
}
