/*
 * When the game state changes to Start, picks a skybox name from the weighted list, loads that
 * cubemap from Resources and puts it on skyboxMat, which becomes the scene skybox. The handler is
 * subscribed in Start, so earlier state changes are missed.
 */
using UnityEngine;

public class SkyboxManager : MonoBehaviour
{
	public string[] skyboxNames;
	Cubemap skyboxTex;
	public Material skyboxMat;
	public WeightedList<string> weightedSkyboxNames = new WeightedList<string>();

	void Start()
	{
		// Every name gets the same weight of 1.
		weightedSkyboxNames.Add(skyboxNames, 1);
		GameController.state.OnChanged += HandleGameStateChanged;
	}

	void OnDisable()
	{
		GameController.state.OnChanged -= HandleGameStateChanged;
	}

	private void HandleGameStateChanged(GameController.State state)
	{
		switch (state)
		{
			case GameController.State.Start:
				SwapSkybox();
				break;
		}
	}
	
	void SwapSkybox()
	{
		// Frees the previous cubemap so only one stays loaded.
		Resources.UnloadAsset(skyboxTex);

		string skyboxName = weightedSkyboxNames.GetDynamicElement(1);

		Debug.LogFormat("SKYBOXMANAGER || Loading {0}", skyboxName);

		skyboxTex = Resources.Load(skyboxName) as Cubemap;
		// On failure the material still receives the null texture.
		if (skyboxTex == null)
		{
			Debug.LogError("SKYBOXMANAGER || Loading failed!");
		}

		skyboxMat.SetTexture("_Tex", skyboxTex);
		RenderSettings.skybox = skyboxMat;
	}
}
