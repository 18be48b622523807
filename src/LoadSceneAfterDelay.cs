/*
 * After a fixed real-time delay, shows the loading screen and waits for its intro animation to
 * finish. It then frees unused assets and loads the named scene.
 */
using Eltanix.Events;
using Eltanix.Loading;
using Eltanix.Utils;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent( typeof( InstantiateOrGetLoadingScreen ) )]
public class LoadSceneAfterDelay : MonoBehaviour
{
	[Tooltip( "The scene that will be loaded" )]
	[SerializeField]
	public	string						LoadingSceneName		= string.Empty;
	[Tooltip( "The delay (in seconds) to wait before loading the scene" )]
	[SerializeField]
	public	int							Delay					= 5;
			InstantiateOrGetLoadingScreen	m_instantiateOrGetLoadingScreen	= null;

	private void Awake()
	{
		m_instantiateOrGetLoadingScreen = GetComponent<InstantiateOrGetLoadingScreen>();
	}

	private void Start()
	{
		StartCoroutine( LoadAfterDelay() );
	}

	private IEnumerator LoadAfterDelay()
	{
		// Real-time seconds, so a paused or scaled time scale does not stretch the delay.
		yield return new WaitForSecondsRealtime( Delay );

		m_instantiateOrGetLoadingScreen.LoadingScreen.ShowLoadingScreen();
		yield return new WaitForGameEvent( GameEvents.LOADING_ANIMATION_IN_EXIT );

		yield return Resources.UnloadUnusedAssets();
		GC.Collect();

		// Loads by name directly through SceneManager, with no SceneUtils or asset bundle lookup.
		yield return SceneManager.LoadSceneAsync( LoadingSceneName );
	}
}
