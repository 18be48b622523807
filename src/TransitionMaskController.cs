/*
 * Drives a full-screen fade mask. On wake it shows the mask, forces the screen orientation and
 * then fades the mask out over one second. TransitionSequence fades the mask back in. In landscape
 * it then ends the game and loads the init scene; in portrait it loads the shooter scene instead.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Renneren.Eltanix;
using Gamelogic.Extensions;

public class TransitionMaskController : PKit.Singleton<TransitionMaskController> {

	CanvasGroup myCG;
	public WebcamTexture webCamTexture;
	public CanvasGroup imageCG;
	public bool isLandscape;

	void Awake () {
		myCG = GetComponent<CanvasGroup>();
		// A zero-duration fade makes the mask opaque at once, so nothing shows before the
		// orientation is set.
		myCG.DOFade(1f, 0f);
		// The orientation is forced only in the completion callback, after the image is hidden.
		imageCG.DOFade(0f, 0f).OnComplete(() => {
			if(isLandscape)
			{
				ForceLandscapeLeft();
			}
			else
			{
				ForcePortrait();
			}
		});

	}
	public void ForceLandscapeLeft()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		myCG.DOFade(0f, 1f);
	}
	public void ForcePortrait()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		myCG.DOFade(0f, 1f);
	}
	IEnumerator ForceAndFixLandscape()
	{
		ScreenOrientation prev = ScreenOrientation.Portrait;
		// Alternates between landscape-left and portrait three times, ending on landscape, and
		// waits for each change plus half a second.
		for(int i = 0; i < 3; i++)
		{
			Screen.orientation = prev == ScreenOrientation.Portrait ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
			yield return new WaitWhile(() => prev == Screen.orientation);
			prev = Screen.orientation;
			yield return new WaitForSeconds(0.5f);
		}
		myCG.DOFade(0f, 1f);
	}
	IEnumerator ForceAndFixPortrait()
	{
		ScreenOrientation prev = ScreenOrientation.LandscapeLeft;
		for(int i = 0; i < 3; i++)
		{
			Screen.orientation = prev == ScreenOrientation.LandscapeLeft ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
			yield return new WaitWhile(() => prev == Screen.orientation);
			prev = Screen.orientation;
			yield return new WaitForSeconds(0.5f);
		}
		myCG.DOFade(0f, 1f);
	}
	public void TransitionSequence() {
		if(isLandscape)
		{
			DOTween.KillAll(false);
			Renneren.EventSystem.Messenger.Broadcast("ScoreStop");
			// SetUpdate(true) keeps these tweens running on unscaled time, even if the time scale
			// is zero.
			imageCG.DOFade(1f, 0f).SetUpdate(true);
			myCG.DOFade(1f, 1f).SetUpdate(true).OnComplete(() => {
				imageCG.DOFade(0f, 0.5f).SetUpdate(true).OnComplete(() => {
					if(webCamTexture != null)
					{
						webCamTexture.Shutdown();
					}
					UIManager.instance.isQuitting = true;
					GameController.state.value = GameController.State.End;
					DOTween.Sequence().SetDelay(0.5f).SetUpdate(true).OnComplete(() => SceneManager.LoadScene("init"));
				});
			});
		}
		else
		{
			imageCG.DOFade(1f, 0f).SetUpdate(true);
			myCG.DOFade(1f, 1f).SetUpdate(true).OnComplete(() => {
				imageCG.DOFade(0f, 0.5f).OnComplete(() => {
					// If the current character is locked, the saved selection is reset to index 0
					// before the scene loads.
					if(!DataCore.IsCharacterUnlocked(CharacterManager.Instance.currentCharacter)) {
						PlayerPrefs.SetInt("currentCharacter", 0);
					}
					SceneManager.LoadScene("shooterMain");
				});
			});
		}
	}
}
