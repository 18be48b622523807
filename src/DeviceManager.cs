using System.Collections;
using Gamelogic.Extensions;
using UnityEngine;
using UnityEngine.SceneManagement;
using NatCamU.Core;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// Device manager determines the device's hardware to load the appropriate scene
/// between the FaceTrackingPrototype and the FaceTrackingSimple (Has a simple camera background without AR)
/// </summary>
public class DeviceManager : Singleton<DeviceManager>
{
    public bool isInitScene;
    public bool forceLowDevice;
    public bool resetPermissions;
    public float prerollDuration;
    #region Editor
    [Header("Ref - CG")]
    public CanvasGroup maskCG;
    public CanvasGroup termsCG;
    public CanvasGroup permissionsCG;
    public CanvasGroup modalCG;
    public CanvasGroup prerollCG;

    [Header("Ref - Elements")]
    public GameObject touHighlight;
    public GameObject privacyHighlight;
    public GameObject touScrollview, privacyScrollview;
    public Scrollbar touScrollbar, privacyScrollbar;

    [Header("Ref - Logic")]
    public FreeWheelController freeWheel;
    public GameObject guardianPrefab;
    DownloadObbExample obbDownloader;
    bool checkedCameraPermission;
    bool checkedExternalWritePermission;
    #endregion
    #region Config
    [Header("Config")]
    public DeviceType deviceType = DeviceType.High;
    #endregion

    private void Awake()
    {
        maskCG.alpha = 1;
    }

    // Use this for initialization
    private void Start()
    {
        Debug.LogFormat("DEVICEMANAGER || Split Binary Enabled, creating OBB System");
        obbDownloader = gameObject.AddComponent(typeof(DownloadObbExample)) as DownloadObbExample;
        WritePermissionsOnInit();
        Debug.LogFormat("DeviceManager || START");

        Screen.orientation = ScreenOrientation.Portrait;
        DetectDeviceLayout();

#if UNITY_IOS
		StartCoroutine(DetectDeviceiOS());
#endif
        var _guardian = FindObjectOfType<Guardian>();
        if (_guardian == null)
        {
            Instantiate(guardianPrefab);
            prerollCG.blocksRaycasts = true;
            prerollCG.interactable = true;
            prerollCG.DOFade(1, 1).OnComplete(() =>
        {
            prerollCG.DOFade(0, 1)
            .SetDelay(prerollDuration)
            .OnComplete(() =>
            {
                prerollCG.blocksRaycasts = false;
                prerollCG.interactable = false;
                OnPreRollFinished();
            });
        });
        }
        else
        {
            prerollCG.DOFade(0, 0);
            prerollCG.blocksRaycasts = false;
            prerollCG.interactable = false;
            OnPreRollFinished();
        }
    }

    private void WritePermissionsOnInit()
    {
        var _externalWrite = Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.HazIt(Renneren.Tools.ICanHaz.ExternalWritePermission);
        Debug.LogFormat("HasExternalWritePermission: {0}", _externalWrite);
        if (!_externalWrite)
        {
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult += OnExteralWritePermissionReqInit;
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.CanIHaz(Renneren.Tools.ICanHaz.ExternalWritePermission);
        }
        else
        {
            Debug.LogFormat("We have external write permission!");
            if (obbDownloader != null)
                obbDownloader.CheckForObb();
        }
    }

    void OnExteralWritePermissionReqInit(bool val)
    {
        Debug.LogFormat("Req Camera Permission: {0}", val);
        Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult -= OnExteralWritePermissionReqInit;
        if (val)
        {
            SceneManager.LoadScene(Ben10StringsScenes.Initialization);
        }
        else
        {
            Debug.LogFormat("FAILED TO GET WRITE PERMISSION");
        }
    }

    void OnPreRollFinished()
    {
        if (resetPermissions)
        {
            PlayerPrefsX.SetBool("acceptedTerms", false);
            PlayerPrefsX.SetBool("passedPermissions", false);
        }

        maskCG.DOFade(0, 0.5f).OnComplete(() =>
        {
            Debug.LogFormat("Accepted Terms: {0}", PlayerPrefsX.GetBool("acceptedTerms"));
            Debug.LogFormat("Passed Permissions: {0}", PlayerPrefsX.GetBool("passedPermissions"));
            if (PlayerPrefsX.GetBool("acceptedTerms", false))
            {
                OnAcceptTermsButton();
            }
            else
            {
                termsCG.DOFade(1, 0.5f).OnComplete(() =>
                {
                    termsCG.interactable = true;
                    termsCG.blocksRaycasts = true;
                });
            }
        });
    }

    private void LoadScene()
    {
        Debug.LogFormat("Init scene: {0}", isInitScene);
        // Immediately check for a fallback scene.
        if (isInitScene)
        {
            Debug.LogFormat("forceLowDevice: {0}", forceLowDevice);

            if (forceLowDevice)
                deviceType = DeviceType.Low;

            Debug.LogFormat("DeviceType: {0}", deviceType);
            if (deviceType == DeviceType.Low)
            {

                LoadFallbackScene();
            }
            else
            {
                LoadMainScene();
            }
        }
    }

    private void LoadFallbackScene()
    {
        StartCoroutine(LoadFallbackSceneWhenReady());
    }

    private IEnumerator LoadFallbackSceneWhenReady()
    {
        while (!freeWheel.isAdComplete)
        {
            yield return new WaitForEndOfFrame();
        }
        PlayerPrefsX.SetBool(Ben10Strings.AugmentedRealityEnabled, false);
        PlayerPrefsX.SetBool(Ben10Strings.UseDeviceFallbacks, true);
        PlayerPrefsX.SetBool("passedPermissions", false);
        SceneManager.LoadScene(Ben10StringsScenes.FaceTrackingFallback);
    }

    private void LoadMainScene()
    {
        StartCoroutine(LoadMainSceneWhenReady());
    }

    private IEnumerator LoadMainSceneWhenReady()
    {
        if (freeWheel == null)
        {
            yield return new WaitForEndOfFrame();
        }
        else
        {
            while (!freeWheel.isAdComplete)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        if (forceLowDevice)
        {
            LoadFallbackScene();
        }
        else
        {
            Debug.Log("DEVICEMANAGER || Loading Main Scene");
            SceneManager.LoadScene(Ben10StringsScenes.FaceTracking);

            PlayerPrefsX.SetBool(Ben10Strings.UseDeviceFallbacks, false);
            PlayerPrefsX.SetBool("passedPermissions", true);
        }
    }

    #region Android
    private void DetectDeviceAndroid()
    {
        CheckCameraPermission();
    }

    private void CheckCameraPermission()
    {

        Debug.Log("Going to use icanhaz");
        var _cam = Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.HazIt("android.permission.CAMERA");
        Debug.LogFormat("HasCameraPermission: {0}", _cam);
        if (!_cam)
        {
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult += OnCameraPermissionReq;
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.CanIHaz("android.permission.CAMERA");
        }
        else
        {
            CheckExternalWritePermission();
        }
    }

    void OnCameraPermissionReq(bool val)
    {
        Debug.LogFormat("Req Camera Permission: {0}", val);
        Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult -= OnCameraPermissionReq;
        if (val)
        {
            CheckExternalWritePermission();
        }
        else
        {
            LoadFallbackScene();
        }
    }

    void CheckExternalWritePermission()
    {
        var _externalWrite = Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.HazIt(Renneren.Tools.ICanHaz.ExternalWritePermission);
        Debug.LogFormat("HasExternalWritePermission: {0}", _externalWrite);
        if (!_externalWrite)
        {
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult += OnExteralWritePermissionReq;
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.CanIHaz(Renneren.Tools.ICanHaz.ExternalWritePermission);
        }
        else
        {
            CheckMicrophonePermission();
        }
    }

    void OnExteralWritePermissionReq(bool val)
    {
        Debug.LogFormat("Req Camera Permission: {0}", val);
        Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult -= OnExteralWritePermissionReq;
        if (val)
        {
            CheckMicrophonePermission();
        }
        else
        {
            LoadFallbackScene();
        }
    }

    void CheckMicrophonePermission()
    {
        var _mic = Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.HazIt(Renneren.Tools.ICanHaz.MicrophonePermission);
        Debug.LogFormat("HasMicrophonePermission: {0}", _mic);
        if (!_mic)
        {
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult += OnMicrophonePermission;
            Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.CanIHaz(Renneren.Tools.ICanHaz.MicrophonePermission);
        }
        else
        {
            LoadMainScene();
        }
    }

    void OnMicrophonePermission(bool val)
    {
        Debug.LogFormat("Req Micrphone Permission: {0}", val);
        Renneren.Tools.Singleton<Renneren.Tools.ICanHaz>.Instance.OnPermissionRequestResult -= OnMicrophonePermission;
        if (val)
        {
            LoadMainScene();
        }
        else
        {
            LoadFallbackScene();
        }
    }
    #endregion

    #region iOS
    private IEnumerator DetectDeviceiOS()
    {

        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            Debug.Log("Webcam auth passed, moving on to mic");
            StartCoroutine(CheckMicrophonePermission_iOS());
        }
        else
        {
            Debug.Log("iOS || Denied webcam auth");
            LoadFallbackScene();
        }
    }

    private IEnumerator CheckMicrophonePermission_iOS()
    {
        Debug.Log("Mic coroutine started");
        yield return new WaitForSeconds(1);
        yield return Application.RequestUserAuthorization(UserAuthorization.Microphone);
        yield return new WaitForSeconds(1);
        Debug.Log("Yield wait finished");
        // Check if mic auth was given
        if (Application.HasUserAuthorization(UserAuthorization.Microphone))
        {

            Debug.Log("Mic permission passed!");
            LoadMainScene();
        }
        else
        {
            Debug.Log("iOS || Denied microphone auth");
            LoadFallbackScene();
        }
    }
    #endregion

    #region Hardware
    bool HasGyro()
    {
        var _hasGyro = SystemInfo.supportsGyroscope;
        Debug.LogFormat("HasGyro: {0}", _hasGyro);
        return _hasGyro;
    }

    bool HasCamera()
    {
        var _cams = true;

        // check num cams
        if (DeviceCamera.Cameras.Count < 2)
            _cams = false;

        // check if we have a front camera
        if (DeviceCamera.FrontCamera != null)
        {
            if (DeviceCamera.FrontCamera.Facing != Facing.Front)
            {
                _cams = false;
            }
        }
        else
        {
            _cams = false;
        }

        Debug.LogFormat("HasCameras: {0}", _cams);
        return _cams;
    }

    public void DetectDeviceLayout()
    {
        Debug.LogFormat("Camera Aspect: {0}", Camera.main.aspect);
        Debug.LogFormat("Screen Orientation: {0}", Screen.orientation);

        Debug.Log("DeviceManager || Android defaulting to standard Layout");
        PlayerPrefs.SetString("deviceLayout", "standard");
    }
    #endregion

    bool IsOSValid()
    {
        var _validOS = true;
        var _sdkInt = GetSDKLevel();
        Debug.LogFormat("Android SDK Level: {0}", _sdkInt);
        if (_sdkInt <= 21) // OS camera2 API
            _validOS = false;

        return _validOS;
    }

    int GetSDKLevel()
    {
        IntPtr clsVersion = AndroidJNI.FindClass("android/os/Build$VERSION");
        IntPtr fldSDK_INT = AndroidJNI.GetStaticFieldID(clsVersion, "SDK_INT", "I");
        int sdkInt = AndroidJNI.GetStaticIntField(clsVersion, fldSDK_INT);
        return sdkInt;
    }

    #region User Interaction
    private void SwapContent(bool isTerms)
    {
        touHighlight.SetActive(false);
        touScrollview.SetActive(false);
        privacyHighlight.SetActive(false);
        privacyScrollview.SetActive(false);

        if (isTerms)
        {
            touHighlight.SetActive(true);
            touScrollview.SetActive(true);
            touScrollbar.value = 1.0f;
            privacyHighlight.SetActive(false);
            privacyScrollview.SetActive(false);
        }
        else
        {
            touHighlight.SetActive(false);
            touScrollview.SetActive(false);
            privacyHighlight.SetActive(true);
            privacyScrollview.SetActive(true);
            privacyScrollbar.value = 1.0f;
        }
    }

    public void OnPermissionConfirmation()
    {
        maskCG.blocksRaycasts = true;
        maskCG.interactable = true;
        maskCG.DOFade(1, 0.5f).OnComplete(() =>
        {
            DetectDeviceAndroid();
        });
    }

    public void OnAcceptTermsButton()
    {
        if (obbDownloader != null)
            obbDownloader.startedOBBFetch = false;
        PlayerPrefsX.SetBool("acceptedTerms", true);
        freeWheel.RequestPrerollAd();
        if (PlayerPrefsX.GetBool("passedPermissions", false))
        {
            OnPermissionConfirmation();
        }
        else
        {
            if (HasGyro() && HasCamera() && IsOSValid())
            {
                termsCG.alpha = 0;
                termsCG.interactable = false;
                termsCG.blocksRaycasts = false;

                permissionsCG.alpha = 1;
                permissionsCG.interactable = true;
                permissionsCG.blocksRaycasts = true;
            }
            else
            {
                Debug.Log("Basic hardware check failed!");
                LoadFallbackScene();
            }
        }
    }

    public void OnModalOpenButton(bool isTerms)
    {
        modalCG.alpha = 1.0f;
        modalCG.interactable = true;
        modalCG.blocksRaycasts = true;

        SwapContent(isTerms);
    }

    public void OnModalCloseButton()
    {
        modalCG.alpha = 0;
        modalCG.interactable = false;
        modalCG.blocksRaycasts = false;
    }
    #endregion
}
