using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace Eltanix.AssetBundles
{
    /// <summary>
    /// Class that controls loading asset bundles.
    /// </summary>
    public class BundleManager : MonoBehaviour
    {

        #region Constants

        private const string DOWNLOAD_URL = "https://assets.example/mobile/games/config/ar-experience-2";
        private const int ASSET_BUNDLE_VERSION = 0;
        private const int ASSET_BUNDLE_DOWNLOAD_TIMEOUT = 300;

        #endregion

        #region Inner Classes

        /// <summary>
        /// Class that manages async operations.
        /// </summary>
        public class LoadRequest : IEnumerator
        {
            public LoadRequest(RequestState state)
            {
                m_state = state;
            }

            public object Current
            {
                get { return null; }
            }

            public bool MoveNext()
            {
                return !m_state.IsComplete;
            }

            public void Reset()
            {
            }

            private RequestState m_state;
        }

        /// <summary>
        /// Class that manages the state of any given request.
        /// </summary>
        public class RequestState
        {
            public RequestState(bool isComplete)
            {
                IsComplete = isComplete;
            }

            public bool IsComplete
            {
                get;
                set;
            }
        }

        #endregion

        #region Class Variables

        public static readonly string[] AssetBundleNames =
        {
            "leveltwo",
            "levelthree",
            "levelfour",
            "levelfive"
        };

        private static BundleManager s_instance;

        #endregion

        [Tooltip("The URL the asset bundles are downloaded from")]
        [SerializeField]
        private string m_downloadUrl = DOWNLOAD_URL;

        #region Public Properties

        /// <summary>
        /// Singleton instance of the class.
        /// </summary>
        public static BundleManager Instance
        {
            get
            {
                if (s_instance == null)
                {
                    // no instance in scene, so one must be created
                    GameObject gameObject = new GameObject("Bundle Manager (Singleton)");
                    DontDestroyOnLoad(gameObject);
                    s_instance = gameObject.AddComponent<BundleManager>();
                }
                return s_instance;
            }
        }

        #endregion

        #region Unity Messages

        private void Awake()
        {
            // initialize asset bundle dictionary
            m_loadedAssetBundles = new Dictionary<string, AssetBundle>();

            // cache manifest name
            m_platformName = Utility.GetPlatformName();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determine if an asset bundle is loaded.
        /// </summary>
        /// <param name="assetBundleName">The name of the bundle to check.</param>
        /// <returns>True if the asset is cached, false otherwise.</returns>
        public bool IsAssetBundleLoaded(string assetBundleName)
        {
            return m_loadedAssetBundles.ContainsKey(assetBundleName);
        }

        /// <summary>
        /// Determine if an asset bundle is cached.
        /// </summary>
        /// <param name="assetBundleName">The name of the bundle to check.</param>
        /// <returns>True if the asset is cached, false otherwise.</returns>
        public bool IsAssetBundleCached(string assetBundleName)
        {
            return Caching.IsVersionCached(GetAssetURL(assetBundleName), ASSET_BUNDLE_VERSION);
        }

        /// <summary>
        /// Loads all assets for in a given asset bundle.
        /// </summary>
        /// <param name="assetBundleName">The name of the asset bundle to load.</param>
        /// <returns>Async operation used to load all assets in the bundle.</returns>
        public LoadRequest LoadAllAssetsInBundleAsync(string assetBundleName)
        {
            AssetBundle cachedAssetBundle;
            if (m_loadedAssetBundles.TryGetValue(assetBundleName, out cachedAssetBundle))
            {
                AssetBundleRequest loadRequest = cachedAssetBundle.LoadAllAssetsAsync();
                RequestState state = new RequestState(false);
                StartCoroutine(LoadAllAssetsInBundleAsyncInternal(loadRequest, m_platformName, state));

                return new LoadRequest(state);
            }

            return new LoadRequest(new RequestState(true));
        }

        public LoadRequest LoadAssetBundleAsync(string assetBundleName)
        {
            // request asset bundle
            UnityWebRequest webRequest = UnityWebRequest.GetAssetBundle(GetAssetURL(assetBundleName), ASSET_BUNDLE_VERSION, 0);
            webRequest.timeout = ASSET_BUNDLE_DOWNLOAD_TIMEOUT;

            RequestState state = new RequestState(false);
            StartCoroutine(LoadAssetBundleAsyncInternal(webRequest, assetBundleName, state));

            return new LoadRequest(state);
        }

        public void UnloadAssetBundle(string assetBundleName)
        {
            AssetBundle cachedAssetBundle;
            if (m_loadedAssetBundles.TryGetValue(assetBundleName, out cachedAssetBundle))
            {
                // remove stored asset bundle
                m_loadedAssetBundles.Remove(assetBundleName);

                // unity asset bundle
                cachedAssetBundle.Unload(true);
            }
        }

        /// <summary>
        /// Try to get the full scene path by its name.
        /// Note the asset bundle need to be loaded before use.
        /// </summary>
        /// <param name="assetBundleName">The name of the loaded asset bundle to find the specified scene path.</param>
        /// <param name="sceneName">The name of the scene path to find.</param>
        /// <param name="scenePath">Output parameter with the value of the scene path.</param>
        /// <returns>True if the scene path was found, otherwise false.</returns>
        public bool GetScenePathInAssetBundle(string assetBundleName, string sceneName, out string scenePath)
        {
            AssetBundle cachedAssetBundle;
            if (m_loadedAssetBundles.TryGetValue(assetBundleName, out cachedAssetBundle))
            {
                string[] scenePaths = cachedAssetBundle.GetAllScenePaths();
                for (int index = 0; index < scenePaths.Length; index++)
                {
                    string cachedSceneName = Path.GetFileNameWithoutExtension(scenePaths[index]);
                    if (cachedSceneName == sceneName)
                    {
                        scenePath = scenePaths[index];
                        return true;
                    }
                }
            }

            scenePath = null;
            return false;
        }

        /// <summary>
        /// Check if the target asset bundle manifest has been loaded.
        /// </summary>
        /// <returns>True if the manifest is ready, otherwise false.</returns>
        public bool IsManifestLoaded()
        {
            return m_manifest != null;
        }

        /// <summary>
        /// Load the predefined manifest assets.
        /// The platform asset bundle will be loaded.
        /// </summary>
        /// <returns>LoadRequest enumerator.</returns>
        public LoadRequest LoadManifestAsync()
        {
            // request asset bundle
            UnityWebRequest webRequest = UnityWebRequest.GetAssetBundle(GetAssetURL(m_platformName), ASSET_BUNDLE_VERSION, 0);
            webRequest.timeout = ASSET_BUNDLE_DOWNLOAD_TIMEOUT;

            RequestState state = new RequestState(false);
            StartCoroutine(LoadManifestAsyncInternal(webRequest, m_platformName, state));

            return new LoadRequest(state);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Internal method for loading asset bundles over the web.
        /// </summary>
        /// <param name="request">Async request for the asset bundle.</param>
        /// <param name="assetBundleName">The name of the asset bundle to load.</param>
        /// <param name="state">Object used to track the state of the request.</param>
        private IEnumerator LoadAssetBundleAsyncInternal(UnityWebRequest request, string assetBundleName, BundleManager.RequestState state)
        {
            yield return request.Send();

            // get download handler
            bool noSystemErrors = !request.isError;
            bool isResponseOkay = request.responseCode < 400;

            if (noSystemErrors && isResponseOkay)
            {
                DownloadHandlerAssetBundle downloadHandler = request.downloadHandler as DownloadHandlerAssetBundle;
                if (downloadHandler != null)
                {
                    // cache the downloaded asset bundle
                    m_loadedAssetBundles.Add(assetBundleName, downloadHandler.assetBundle);
                }
            }

            // dispose of web request
            request.Dispose();

            state.IsComplete = true;
        }

        /// <summary>
        /// Internal method for loading the asset bundle manifest.
        /// </summary>
        /// <param name="request">Async request for the asset bundle.</param>
        /// <param name="assetBundleName">The name of the asset bundle to load.</param>
        /// <param name="state">Object used to track the state of the request.</param>
        private IEnumerator LoadManifestAsyncInternal(UnityWebRequest request, string assetBundleName, BundleManager.RequestState state)
        {
            yield return request.Send();

            // get download handler
            bool noSystemErrors = !request.isError;
            bool isResponseOkay = request.responseCode < 400;

            if (noSystemErrors && isResponseOkay)
            {
                DownloadHandlerAssetBundle downloadHandler = request.downloadHandler as DownloadHandlerAssetBundle;
                if (downloadHandler != null)
                {
                    // cache the downloaded asset bundle
                    m_loadedAssetBundles.Add(assetBundleName, downloadHandler.assetBundle);

                    // we can now try to load and cache the platform-specific asset bundle at this point
                    // this asset bundle contains the actual bundle manifest, which will be used to determine
                    // which other asset bundles need to be loaded (ie: nested bundles)
                    AssetBundleRequest manifestRequest = downloadHandler.assetBundle.LoadAssetAsync("AssetBundleManifest");

                    // wait until this async request completes
                    yield return manifestRequest;

                    m_manifest = manifestRequest.asset as AssetBundleManifest;
                }
            }

            // dispose of web request
            request.Dispose();

            state.IsComplete = true;
        }

        /// <summary>
        /// Internal method for loading all assets in a given bundle.
        /// </summary>
        /// <param name="request">Async request for the asset bundle.</param>
        /// <param name="assetBundleName">The name of the asset bundle to load.</param>
        /// <param name="state">Object used to track the state of the load request.</param>
        private IEnumerator LoadAllAssetsInBundleAsyncInternal(AssetBundleRequest request, string assetBundleName, BundleManager.RequestState state)
        {
            // wait until this async request completes
            yield return request;

            state.IsComplete = true;
        }

        /// <summary>
        /// Get the asset URL.
        /// </summary>
        /// <param name="asset">The target asset.</param>
        /// <returns>The URL of the asset.</returns>
        private string GetAssetURL(string asset)
        {
            return String.Format(
                "{0}/{1}/{2}/{3}",
                m_downloadUrl,
                ASSET_BUNDLE_VERSION,
                m_platformName,
                asset);
        }


        #endregion

        #region Class Variables

        private AssetBundleManifest m_manifest;

        private Dictionary<string, AssetBundle> m_loadedAssetBundles;

        private string m_platformName;

        #endregion

    }
}
