/*
 * Chooses the starting wave from the saved lastWaveCompleted value, unless DataCore asks for a
 * reset. It advances through waves and stays on the last wave once the end is reached.
 */
using UnityEngine;
using UnityToolbag;

public class WaveSet : ScriptableObject
{
	public int currentWaveIndex = 0;
	[Reorderable]
	public Wave[] waves;
	public Wave currentWave;

	public void Initialize()
	{
		for(int i = 0; i < waves.Length; i ++)
		{
			waves[i].Reset();
		}
		if(DataCore.WaveProgressShouldReset())
		{
			currentWaveIndex = 0;
			PlayerPrefs.SetInt("lastWaveCompleted", 0);
		}else{
			currentWaveIndex = PlayerPrefs.GetInt("lastWaveCompleted", 0);
		}
		currentWave = waves[currentWaveIndex];
	}

	public Wave NextWave()
	{
		currentWaveIndex ++;
		// When the end is passed the index steps back, so the last wave is reset and replayed.
		if(currentWaveIndex >= waves.Length)
		{
			currentWaveIndex --;
		}
		
		currentWave = waves[currentWaveIndex];
		currentWave.Reset();
		return currentWave;
	}
}
