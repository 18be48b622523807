/*
 * Resolves a scene name to something SceneManager can load, checking the build list first and then
 * scenes held in asset bundles. The build-list helpers match the file name without extension,
 * case-sensitively.
 */
using Eltanix.AssetBundles;
using System.IO;
using UnityEngine.SceneManagement;

namespace Eltanix.Scenes
{
	public static class SceneUtils
	{
		/// <summary>
		/// A build scene returns its own name unchanged; otherwise the first bundle that reports
		/// the scene supplies the path. Failure gives an empty string.
		/// </summary>
		public static bool GetScenePath( string scene, out string scenePath )
		{
			if ( IsSceneInBuild( scene ) )
			{
				scenePath = scene;
				return true;
			}

			for ( int i = 0; i < BundleManager.AssetBundleNames.Length; ++i )
			{
				string bundleName = BundleManager.AssetBundleNames[i];
				if ( BundleManager.Instance.GetScenePathInAssetBundle( bundleName, scene, out scenePath ) )
				{
					return true;
				}
			}

			scenePath = string.Empty;
			return false;
		}

		public static bool GetScenePathFromName( string sceneName, out string path )
		{
			int numScenes = SceneManager.sceneCountInBuildSettings;

			for ( int i = 0; i < numScenes; ++i )
			{
				string scenePath = SceneUtility.GetScenePathByBuildIndex( i );
				string buildSceneName = Path.GetFileNameWithoutExtension( scenePath );

				if ( buildSceneName == sceneName )
				{
					path = scenePath;
					return true;
				}
			}

			// Failure here gives null, where GetScenePath gives an empty string.
			path = null;
			return false;
		}

		public static bool IsSceneInBuild( string sceneName )
		{
			int numScenes = SceneManager.sceneCountInBuildSettings;

			for ( int i = 0; i < numScenes; ++i )
			{
				string scenePath = SceneUtility.GetScenePathByBuildIndex( i );
				string buildSceneName = Path.GetFileNameWithoutExtension( scenePath );

				if ( buildSceneName == sceneName )
				{
					return true;
				}
			}

			return false;
		}
	}
}
