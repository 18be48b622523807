/*
 * Moves through navPoints with chained DOTween moves, each taking a random duration from
 * moveDelay. When disabled, it stops its tweens, adds scoreValue to the player score unless
 * quitting, spawns an explosion and schedules its own reactivation after respawnDelay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Target : MonoBehaviour
{
	int id;
	public GameObject explosionPrefab;
	public int scoreValue = 10;
	float respawnDelay = 5f;
	public List<Transform> navPoints = new List<Transform>();
	/// <summary>
	/// Starts at index 1, so navPoints needs at least two entries.
	/// </summary>
	int i = 1;
	public MinMaxFloat moveDelay = new MinMaxFloat(0.5f, 2f, 1f);
	

	void Awake()
	{
		id = gameObject.GetInstanceID();
	}

	void Update()
	{
	}

	void BeginRecursiveTween()
	{
		// The callback advances and wraps the index, then starts the next move. The chain runs
		// until DOKill.
		DOTween.Sequence().SetTarget(transform).Join(transform.DOMove(navPoints[i].transform.position, moveDelay.randomValue).SetEase(Ease.InOutSine)).AppendCallback(() =>
		{
			i++;
			if (i >= navPoints.Count)
			{
				i = 0;
			}
			BeginRecursiveTween();
		});
	}

	void OnEnable()
	{
		BeginRecursiveTween();
	}

	void OnDisable()
	{
		transform.DOKill();
		if (!GameController.isQuitting)
		{
			Player.score.value += scoreValue;
		}
		if (!gameObject.scene.isLoaded)
		{
			return;
		}
		// The object is inactive here, so the respawn wait is handed to CoroutineManager under a
		// key unique to this instance.
		CoroutineManager.Assign(id + " || RespawnSequence", RespawnSequence());
		GameObject nExplosion = Instantiate(explosionPrefab);
		nExplosion.transform.position = transform.position;
	}

	IEnumerator RespawnSequence()
	{
		yield return new WaitForSeconds(respawnDelay);
		if (this != null)
		{
			gameObject.SetActive(true);
		}
	}
}
