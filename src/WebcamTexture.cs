/*
 * Shows the default device camera on this object's RawImage and flips it vertically whenever the
 * feed reports mirroring. After start-up it rotates the image to match the feed's rotation angle.
 * When the PlayerPrefsX flag useDeviceFallbacks is set, the component destroys itself in Awake,
 * and disable makes Start, Update and Shutdown return at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WebcamTexture : MonoBehaviour {

    RawImage rawimage;
    WebCamTexture webcamTexture;
    CoroutineManager.Item currentSequence = new CoroutineManager.Item();
    bool disable;


    void Awake () {
        // シーン中から RawImage のオブジェクトを取得しておく
        rawimage = GetComponent<RawImage>();
        disable = PlayerPrefsX.GetBool("useDeviceFallbacks");
        if (PlayerPrefsX.GetBool("useDeviceFallbacks"))
        {
            Destroy(this);
        }
    }
    void Start()
    {
        Debug.LogFormat("WEBCAMSTART");
        if (disable)
        {
            return;
        }
        // 新しく WebCamTexture のインスタンスを生成
        webcamTexture = new WebCamTexture();
        // 撮影の解像度を設定
        webcamTexture.requestedWidth = Screen.width;


        // 上下判定
        float _rtx = (webcamTexture.videoVerticallyMirrored) ? -1 : 1;

        // RawImage に Texture をセットする

        rawimage.texture = webcamTexture;
        rawimage.material.mainTexture = webcamTexture;
        // 上下左右判定を RawImage に入れる
        rawimage.transform.localScale = new Vector3(1, _rtx, 1);




        // The texture is always assigned, but capture starts only when at least one camera exists.
        if (WebCamTexture.devices.Length > 0)
        {
            // カメラの撮影を開始
            webcamTexture.Play();
            
        }
        // The rotation check is handed to the CoroutineManager item instead of being started here.
        currentSequence.value = RotationCatchSequence();
    }


    /// <summary>
    /// The flip is recomputed every frame: Y scale is -1 while the feed reports vertical mirroring,
    /// otherwise 1.
    /// </summary>
    void Update()
    {
        if(disable)
        {
            return;
        }
        // 上下判定
        float _rtx = (webcamTexture.videoVerticallyMirrored) ? -1 : 1;

        // 上下左右判定を RawImage に入れる
        rawimage.transform.localScale = new Vector3(1, _rtx, 1);
        
    }


    IEnumerator RotationCatchSequence()
    {
        float checkTime = Time.time + 3.0f;
        // Waits at most three seconds for a non-zero angle. A feed at 90 degrees gives a Z
        // rotation of -90, and an angle still at 0 leaves no rotation.
        while(webcamTexture.videoRotationAngle == 0.0f && Time.time < checkTime)
        {
            yield return null;
        }
        rawimage.transform.localRotation = Quaternion.Euler(0, 0, -webcamTexture.videoRotationAngle);
    }

    /// <summary>
    /// Logs the screen and camera resolutions and aspect ratios, then logs the camera values again
    /// five seconds later.
    /// </summary>
    IEnumerator DebugSequence()
    {
        Debug.Log("Screen Resolution : " + Screen.width + " x " + Screen.height);
        Debug.Log("Device Camera Texture Resolution : " + webcamTexture.width + " x " + webcamTexture.height);
        Debug.Log("Device Camera Aspect Ratio : " + (float)webcamTexture.width / webcamTexture.height);
        Debug.Log("Unity Camera Aspect Ratio : " + Camera.main.aspect);

        yield return new WaitForSeconds(5.0f);

        Debug.Log("Device Camera Texture Resolution : " + webcamTexture.width + " x " + webcamTexture.height);
        Debug.Log("Device Camera Aspect Ratio : " + (float)webcamTexture.width / webcamTexture.height);
        Debug.Log("Unity Camera Aspect Ratio : " + Camera.main.aspect);

    }

    public void Shutdown()
    {
        if (disable)
        {
            return;
        }
        webcamTexture.Stop();
    }
}
