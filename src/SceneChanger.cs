/*
 * Loads a scene behind the loading screen. loadLevel starts a coroutine that shows the screen if
 * needed, optionally saves Globals.SaveData, and frees unused assets. It then resolves the scene
 * through SceneUtils, so build scenes and asset bundle scenes both load.
 */
using Eltanix.AssetBundles;
using Eltanix.Events;
using Eltanix.Loading;
using Eltanix.Save;
using Eltanix.Scenes;
using Eltanix.Utils;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent( typeof( InstantiateOrGetLoadingScreen ) )]
public class SceneChanger : MonoBehaviour
{
	[Tooltip( "Boolean indicating if the save should be updated on scene change. Requires SaveToDisk component." )]
	[SerializeField]
			bool						m_shouldUpdateSave				= false;
			InstantiateOrGetLoadingScreen	m_instantiateOrGetLoadingScreen	= null;
			
	private void Awake()
	{
		m_instantiateOrGetLoadingScreen = GetComponent<InstantiateOrGetLoadingScreen>();
	}

	public void loadLevel( string sceneToLoad )
	{
		StartCoroutine( LoadScene( sceneToLoad ) );
	}

	private IEnumerator LoadScene( string sceneToLoad )
	{
		// When the screen is already up, both the show call and the wait for its intro event are
		// skipped.
		bool isLoadingScreenShowing = m_instantiateOrGetLoadingScreen.LoadingScreen.IsShowing;
		if ( !isLoadingScreenShowing )
		{
			m_instantiateOrGetLoadingScreen.LoadingScreen.ShowLoadingScreen();
			yield return new WaitForGameEvent( GameEvents.LOADING_ANIMATION_IN_EXIT );
		}

		if ( m_shouldUpdateSave )
		{
			// Needs an ISaveInterface component on the same object whenever the flag is set.
			ISaveInterface	saveInterface	= GetComponent<ISaveInterface>();
			saveInterface.Save( Globals.SaveData );
		}

		yield return Resources.UnloadUnusedAssets();
		GC.Collect();

		if ( SceneUtils.GetScenePath( sceneToLoad, out string scenePath ) )
		{
			yield return SceneManager.LoadSceneAsync( scenePath );
		}
		else
		{
			// On failure the coroutine ends here, and nothing hides the loading screen.
			Debug.LogErrorFormat( "Failed to get path for {0}! Maybe the required asset bundle isn't loaded?", sceneToLoad );
		}
	}
}
