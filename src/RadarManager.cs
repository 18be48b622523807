/*
 * Each frame turns the radar background with the camera's horizontal heading and places each
 * tracked enemy's marker in that enemy's horizontal direction from the player, scaled by
 * radarDistance and by AICore.IsItMax on the distance. AddNewEnemyPanel registers an enemy and
 * also creates its edge indicator. The indicator list drives a warning: "RadarWarningStart" is
 * broadcast once when any indicator is both flashing and on screen, and "RadarWarningStop" once
 * when none is.
 */
using System.Collections.Generic;
using UnityEngine;
using Renneren.EventSystem;
using PKit;

public class RadarManager : Singleton<RadarManager>
{
	public EnemyRadarPanel enemyPanelPrefab;

	public Transform radarBackgroundPanel;
	public Transform edgeIndicatorPanel;
	public IndicatorPanel edgeIndicatorPrefab;

	public List<EnemyRadarPanel> enemyPanels = new List<EnemyRadarPanel>();
	public List<IndicatorPanel> indicatorPanels = new List<IndicatorPanel>();

	/// <summary>
	/// Static, so the warning state is shared by every instance and only changes are broadcast.
	/// </summary>
	static bool radarWarningActive = false;

	public float radarDistance = 1f;
	public float enemyBaseDistance = 5f;

	void Update()
	{
		Vector3 playerPos = Camera.main.transform.position;
		Vector3 playerForward = Camera.main.transform.forward;
		// Dropping the vertical part makes camera pitch irrelevant, so only yaw turns the radar.
		// Camera facing world +X gives a yaw of 90, which becomes a 90 degree roll of the panel.
		playerForward = new Vector3(playerForward.x, 0, playerForward.z);
		Quaternion playerRot = Quaternion.FromToRotation(Vector3.forward, playerForward);
		Vector3 playerRotation = playerRot.eulerAngles;
		playerRotation = new Vector3(0f, 0f, playerRotation.y);
		radarBackgroundPanel.transform.localRotation = Quaternion.Euler(playerRotation);

		for (int i = 0; i < enemyPanels.Count; i++)
		{
			Vector3 delta = enemyPanels[i].enemyModel.position - Player.instance.transform.position; //Get Vector between player and enemy
			// World X stays panel X and world Z becomes panel Y; height difference is ignored. A
			// zero horizontal offset normalizes to zero, putting the marker at the centre.
			Vector3 deltaNorm = new Vector3(delta.x, delta.z, 0f).normalized;                       //Normalized for directional purposes only
			Vector3 poi = deltaNorm*radarDistance*AICore.IsItMax(delta.magnitude, 0f, enemyBaseDistance);   //Point of interest on radar circle
			// The panel prefab must carry a RectTransform, or the cast yields null here.
			var rt = enemyPanels[i].transform as RectTransform;
			rt.localPosition = poi;
		}

		SetRadarWarningStatus();
	}

	public void AddNewEnemyPanel(Enemy trackedEnemy)
	{
		EnemyRadarPanel newPanel = Instantiate(enemyPanelPrefab);
		newPanel.Initialize(trackedEnemy);
		newPanel.transform.SetParent(radarBackgroundPanel);
		newPanel.transform.Reset();
		enemyPanels.Add(newPanel);
		AddNewEdgeIndicatorPanel(trackedEnemy);
	}

	public void AddNewEdgeIndicatorPanel(Enemy trackedEnemy)
	{
		IndicatorPanel newIndicator = Instantiate(edgeIndicatorPrefab);
		newIndicator.Initialize(trackedEnemy);
		newIndicator.transform.SetParent(edgeIndicatorPanel);
		newIndicator.transform.Reset();
		indicatorPanels.Add(newIndicator);
	}

	void SetRadarWarningStatus()
	{
		// The first flashing on-screen indicator ends the check. Only a pass with no hit can stop
		// the warning.
		for (int i = 0; i < indicatorPanels.Count; i++)
		{
			IndicatorPanel ip = indicatorPanels[i];
			if (ip.flashing && ip.indicatorOnScreen)
			{
				if (!radarWarningActive)
				{
					Messenger.Broadcast("RadarWarningStart");
					radarWarningActive = true;
				}
				return;
			}
		}
		if (radarWarningActive)
		{
			Messenger.Broadcast("RadarWarningStop");
			radarWarningActive = false;
		}
	}
}
