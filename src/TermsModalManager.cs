/*
 * Opens and closes a modal that shows either the terms of use or the privacy policy. Opening makes
 * the modal's canvas group visible and clickable, then shows one page with its highlight, resets
 * its scrollbar to 1 and hides the other page. Closing only hides the canvas group.
 */
using UnityEngine;
using UnityEngine.UI;

public class TermsModalManager : MonoBehaviour
{
	[Header("CG")]
	CanvasGroup myCG;
	public CanvasGroup modalCG;

	[Header("TOU Ref")]
	public GameObject touHighlight;
	public GameObject touScrollview;
	public Scrollbar touScrollbar;

	[Header("PP Ref")]
	public GameObject privacyHighlight;
	public GameObject privacyScrollview;
	public Scrollbar privacyScrollbar;


	public void OnModalOpenButton(bool isTerms)
	{
		modalCG.alpha = 1;
		modalCG.interactable = true;
		modalCG.blocksRaycasts = true;

		SwapContent(isTerms);
	}

	void SwapContent(bool isTerms)
	{
		if(isTerms)
		{
			touHighlight.SetActive(true);
			touScrollview.SetActive(true);
			touScrollbar.value = 1;

			privacyHighlight.SetActive(false);
			privacyScrollview.SetActive(false);
		}
		else
		{
			touHighlight.SetActive(false);
			touScrollview.SetActive(false);

			privacyHighlight.SetActive(true);
			privacyScrollview.SetActive(true);
			privacyScrollbar.value = 1;
		}
	}

	public void OnModalCloseButton()
	{
		modalCG.alpha = 0;
		modalCG.interactable = false;
		modalCG.blocksRaycasts = false;
	}
}
