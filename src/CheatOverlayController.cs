/*
 * Tester overlay, shown only when the shooterCheatOverlay preference is true. Its buttons end the
 * current wave, fill or empty player health, or fill power.
 */
using UnityEngine;
using UnityEngine.UI;
using PKit;
using System;
using Gamelogic.Extensions;

public class CheatOverlayController : Gamelogic.Extensions.Singleton<CheatOverlayController>
{
	CanvasGroup myCG;

	void Awake()
	{
		myCG = GetComponent<CanvasGroup>();

		bool isEnabled = PlayerPrefsX.GetBool("shooterCheatOverlay",false);
		ToggleMenu(isEnabled);
	}

	public void ToggleMenu(bool isEnabled)
	{
		myCG.blocksRaycasts = isEnabled;
		myCG.interactable = isEnabled;
		// Convert.ToInt32 turns true into 1 and false into 0, so the overlay is either fully
		// visible or invisible.
		myCG.alpha = Convert.ToInt32(isEnabled);
	}

	public void OnWinWaveButton()
	{
		GameController.state.value = GameController.State.End;
	}

	public void OnFullHealthButton()
	{
		Player.instance.health.SetToMax();
	}

	public void OnFullPowerButton()
	{
		Player.instance.power.SetToMax();
	}


	public void OnLoseButton()
	{
		Player.instance.health.SetToMin();
	}
}
