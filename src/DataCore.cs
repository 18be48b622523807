/*
 * Holds game-wide static state: total score, per-character unlock progress, wave completion data
 * and tuning constants. UpdateUnlockValues copies totalScore into each character's progress, and
 * IsCharacterUnlocked checks whether that progress has reached its max. Wave completion time and
 * index are saved to PlayerPrefs, and WaveProgressShouldReset checks that saved time to decide
 * whether wave progress has expired.
 */
using UnityEngine;
using PKit;
using System;

public static class DataCore
{
	public static int totalScore = 0;

	public static MinMaxInt diamondHeadUnlocked = new MinMaxInt(0,1,1);
	public static MinMaxInt heatBlastUnlocked = new MinMaxInt(0,200,0);
	public static MinMaxInt stinkFlyUnlocked = new MinMaxInt(0,900,0);
	public static MinMaxInt fourArmsUnlocked = new MinMaxInt(0,1600,0);

	public static bool GetUseFreewheel()
	{
		return SROptions.Current.UseFreewheel;
	}

	/// <summary>
	/// Diamond Head is set straight to its max, while the other characters track totalScore.
	/// </summary>
	public static void UpdateUnlockValues()
	{
		diamondHeadUnlocked.SetToMax();
		heatBlastUnlocked.value = totalScore;
		stinkFlyUnlocked.value = totalScore; 
		fourArmsUnlocked.value = totalScore; 

	}
	/// <summary>
	/// Ids outside 0 to 3 fall back to Diamond Head's entry instead of failing.
	/// </summary>
	public static MinMaxInt IdToCharacterUnlocked(int Id)
	{
		switch (Id)
		{
		case 0: return diamondHeadUnlocked;
		case 1: return heatBlastUnlocked;
		case 2: return stinkFlyUnlocked;
		case 3: return fourArmsUnlocked;
		default: return diamondHeadUnlocked;
		}
	}

	public static bool IsCharacterUnlocked(int Id)
	{
		bool retVal = false;
		MinMaxInt data = IdToCharacterUnlocked(Id);
		if(data.value >= data.max)
		{
			retVal = true;
		}
		return retVal;
	}
	
	public static DateTime waveCompleteDateTime;
	public static int lastWaveCompleted = 0;

	public static void SaveWaveCompletionData()
	{
		waveCompleteDateTime = DateTime.Now;
		// The time is written as a string in the current culture's format and parsed back by
		// DateTime.TryParse with that same culture.
		PlayerPrefs.SetString("WaveCompleteDateTime",Convert.ToString(waveCompleteDateTime));

		lastWaveCompleted = EnemyManager.instance.waveSet.currentWaveIndex;
		PlayerPrefs.SetInt("lastWaveCompleted",lastWaveCompleted);
	}

	public static bool WaveProgressShouldReset()
	{
		DateTime dtNow = DateTime.Now;
		// With no saved time, the current time is used, so the difference is about zero and no
		// reset happens.
		// A time that cannot be read is treated like a missing one.
		if(!DateTime.TryParse(PlayerPrefs.GetString("WaveCompleteDateTime",dtNow.ToString()), out waveCompleteDateTime))
		{
			waveCompleteDateTime = dtNow;
		}
		DateTime oldDate =  waveCompleteDateTime;

		Debug.Log ("WAVE RESET || oldDate: " + oldDate);
		
		var diff = dtNow.Subtract(oldDate);
		Debug.Log ("WAVE RESET || diff: " + diff);

		// A save at 10:00 checked at 10:20 gives 20 minutes and returns true. Exactly 15 minutes,
		// or a negative gap after a clock change, returns false.
		if(diff.TotalMinutes > 15)
		{
			return true;
		}
		return false;
	}

	public static class PlayerStats
	{
		public static float cannonBolt_AttackDamage = 4;

		public static float diamondhead_chargeTime = 0.75f;
		public static float diamondhead_chargePerShard = 0.2f;
		public static float diamondhead_AttackDamage = 0.25f;
		public static float diamondhead_recoilAmount = .01f;

		public static MinMaxFloat heatBlast_AttackDamage = new MinMaxFloat(0.5f,1.5f,0.5f);
		public static float heatBlast_chargeTime = 0.75f;

		public static float stinkFly_slimeBallDamage = 0.5f;
		public static float stinkFly_slimeStreamDamage = .2f;
		public static float stinkFly_MaxCharge = .75f;

		public static float fourArms_ChargeTime = 0.75f;
		public static float fourArms_PunchDamage = .34f;
		public static float fourArms_ThunderclapDamage = .0625f;
	}

	public static class AnimationParameters
	{
		public static float scoreTransitionStartDelay = 1;
		public static float scoreTransitionInDuration = 1;
		public static float scorePauseDuration = 0.25f;
		public static float scoreDurationPerEnemyDestroyed = .2f;
		public static DG.Tweening.Ease scoreEaseType = DG.Tweening.Ease.OutExpo;
	}
}
