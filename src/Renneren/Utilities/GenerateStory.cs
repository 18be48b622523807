/*
 * Builds a UI overview of a WaveSet, giving each wave an instantiated panel with its number, a
 * cleaned-up title, four stat bars and one row of enemy icons per batch. Generate first scans the
 * waves into a StatRange of per-stat bounds, then AddWave, AddFloatStat, AddBatch and AddEnemy
 * instantiate prefabs under the container. statRange must therefore be filled before any wave is
 * added.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
 
using Renneren.Utilities;

namespace Renneren.Utilities
{
	/// <summary>
	/// Marker attribute with no data, applied here to Generate and Capture.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Method)]
	public class ExposeMethodInEditorAttribute : System.Attribute
	{
		public ExposeMethodInEditorAttribute()
		{
		}
	}
}

/// <summary>
/// Bounds of each wave stat across the set, filled by Generate and read by AddWave to scale the
/// stat bars.
/// </summary>
public class StatRange
{
	public MinMaxInt maxAttackers;
	public MinMaxFloat minAttackInterval;
	public MinMaxFloat enemyHealth;
	public MinMaxFloat enemyDamage;
	public MinMaxFloat enemyActionDelay;
}

public class GenerateStory : MonoBehaviour
{
	public Transform container;
	public WaveSet set;
	public int supersize = 1;
	public GameObject pWave;
	public GameObject pBatch;
	public GameObject prefabEnemyLaser;
	public GameObject prefabEnemyPunch;
	public GameObject prefabEnemyAttackZombozo;
	public GameObject prefabEnemyBaseZombozo;
	public GameObject prefabStat;

	StatRange statRange;

	void Start()
	{
		Generate();
	}

	[ExposeMethodInEditor]
	public void Generate()
	{
		// Bounds come only from waves 1 through Length-2, so the first and last waves never widen
		// them; wave 1 seeds each range and later waves go through ExtendToValue.
		statRange = new StatRange();
		for (int i = 1; i < set.waves.Length - 1; i++)
		{
			int maxAttackers = set.waves[i].maxAttackers;
			float minAttackInterval = set.waves[i].minAttackInterval;
			float enemyHealth = set.waves[i].enemyHealthScalar;
			float enemyDamage = set.waves[i].enemyDamageScalar;
			float enemyActionDelay = set.waves[i].enemyActionDelayScalar;
			if (i == 1)
			{
				statRange.maxAttackers = new MinMaxInt(maxAttackers, maxAttackers, -999);
				statRange.minAttackInterval = new MinMaxFloat(minAttackInterval, minAttackInterval, minAttackInterval);
				statRange.enemyHealth = new MinMaxFloat(enemyHealth, enemyHealth, enemyHealth);
				statRange.enemyDamage = new MinMaxFloat(enemyDamage, enemyDamage, enemyDamage);
				statRange.enemyActionDelay = new MinMaxFloat(enemyActionDelay, enemyActionDelay, enemyActionDelay);
			}
			else
			{
				statRange.maxAttackers.ExtendToValue(maxAttackers);
				statRange.minAttackInterval.ExtendToValue(minAttackInterval);
				statRange.enemyHealth.ExtendToValue(enemyHealth);
				statRange.enemyDamage.ExtendToValue(enemyDamage);
				statRange.enemyActionDelay.ExtendToValue(enemyActionDelay);
			}
		}
		// Every wave, including the first and last, gets a panel; existing children of container
		// are not removed, so a second Generate call adds a second copy.
		for (int i = 0; i < set.waves.Length; i++)
		{
			AddWave(i, container);
		}
	}


	[ExposeMethodInEditor]
	public void Capture()
	{
		string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
		// A GUID file name keeps captures from overwriting each other, and supersize multiplies
		// the screenshot resolution.
		Application.CaptureScreenshot(string.Format("{0}/Capture-{1}.png", folderPath, System.Guid.NewGuid()), supersize);
	}

	void AddWave(int waveIndex, Transform t)
	{
		// pWave needs a title container as child 0, holding the index Text and then the title
		// Text, and a child named Stats.
		GameObject child = (GameObject)GameObject.Instantiate(pWave);
		child.transform.SetParent(t);

		Wave wave = set.waves[waveIndex];

		Transform waveTitleContainer = child.transform.GetChild(0);

		Text waveIndexText = waveTitleContainer.GetChild(0).GetComponent<Text>();
		Text waveTitleText = waveTitleContainer.GetChild(1).GetComponent<Text>();

		if (waveIndexText != null && waveTitleText != null)
		{
			waveIndexText.text = (waveIndex + 1).ToString();
			string title = wave.name.Replace("_", " ");
			// For example, "Wave_3-Boss" becomes "Wave 3-Boss" and then "Wave Boss" once digits
			// and hyphens are stripped.
			title = Regex.Replace(title,@"[\d-]",string.Empty);
			waveTitleText.text = title;
		}


		Transform statsContainer = child.transform.Find("Stats");
		AddFloatStat(statsContainer, new MinMaxFloat(statRange.maxAttackers.min, statRange.maxAttackers.max, 0), wave.maxAttackers, "NUM");
		// Interval and delay are inverted as max minus the wave's value, so a shorter interval
		// yields a larger value; with a max of 2.0 and a wave value of 0.5 the bar gets 1.5.
		// Damage has a range but no bar.
		AddFloatStat(statsContainer, statRange.minAttackInterval, statRange.minAttackInterval.max - wave.minAttackInterval, "ATK");
		AddFloatStat(statsContainer, statRange.enemyHealth, wave.enemyHealthScalar, "LIFE");
		AddFloatStat(statsContainer, statRange.enemyActionDelay, statRange.enemyActionDelay.max - wave.enemyActionDelayScalar, "WAIT");
		int batchCount = wave.batches.Count;
		for (int i = 0; i < batchCount; i++)
		{
			AddBatch(wave.batches[i], child.transform);
		}

	}

	void AddFloatStat(Transform statsContainer, MinMaxFloat range, float value, string caption)
	{
		// prefabStat needs a fill Image as child 0 and a caption Text as child 1; a missing
		// component skips only that part.
		GameObject child = (GameObject)GameObject.Instantiate(prefabStat);
		child.transform.SetParent(statsContainer);

		Image fill = child.transform.GetChild(0).GetComponent<Image>();
		if (fill != null)
		{
			fill.fillAmount = new MinMaxFloat(range.min, range.max, value).percentage;
		}

		Text fillCaption = child.transform.GetChild(1).GetComponent<Text>();
		if (fillCaption != null)
		{
			fillCaption.text = caption;
		}

	}


	void AddBatch(EnemyBatch enemyBatch, Transform t)
	{
		GameObject child = (GameObject)GameObject.Instantiate(pBatch);
		child.transform.SetParent(t);

		// Icons are added grouped by type in this fixed order.
		AddEnemy(prefabEnemyLaser, child.transform, enemyBatch.laserDrones);
		AddEnemy(prefabEnemyPunch, child.transform, enemyBatch.punchDrones);
		AddEnemy(prefabEnemyAttackZombozo, child.transform, enemyBatch.attackZombozos);
		AddEnemy(prefabEnemyBaseZombozo, child.transform, enemyBatch.baseZombozos);


	}

	void AddEnemy(GameObject prefab, Transform t, int count)
	{
		// A count of zero or less adds no icons.
		for (int i = 0; i < count; i++)
		{
			GameObject child = (GameObject)GameObject.Instantiate(prefab);
			child.transform.SetParent(t);
		}
	}

}
