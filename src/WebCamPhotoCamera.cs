/*
 * Shows a centered crop of a device camera in a RawImage while the game is in the Play state, and
 * saves screen photos as a JPEG under the persistent data path. SetCamera picks a device and is
 * the only place that starts ShowFeed. TakePhoto restarts TakePhotoSequence, which reads the
 * screen into captureTexture and passes it to CopyTexture for scaling and writing. Each photo
 * overwrites the same file.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using UnityEngine.UI;

public class WebCamPhotoCamera : MonoBehaviour
{
    private WebCamTexture webCamTexture;
    private WebCamDevice[] devices;
    public Text debugText;
    private string path;
    private IEnumerator showFeedSequence;
    private IEnumerator takePhotoSequence;
    private Texture2D feedTexture;
    private Texture2D tempFeedTexture;
    public Texture2D captureTexture;
    public RawImage targetImage;
    private int buffer;
    private int desiredWidth = (int)(Screen.width * 0.5f);
    private int desiredHeight = Screen.height;

    private void Awake()
    {
        // The device list is read once, so SetCamera and SwitchCamera index into the cameras
        // present at Awake.
        devices = WebCamTexture.devices;
        webCamTexture = new WebCamTexture();
    }

    private void Start()
    {
        // -1 is SleepTimeout.NeverSleep, which keeps the screen on.
        Screen.sleepTimeout = -1;
        path = Application.persistentDataPath + "/photo.jpg";
    }

    IEnumerator ShowFeed()
    {
        yield return new WaitForSeconds(3.0f);
        // A width of 16 or less is treated as the camera not yet delivering frames.
        while (webCamTexture.width <= 16)
        {
            yield return null;
        }
        desiredWidth = (int)(Screen.width * 0.5f);
        desiredHeight = Screen.height;
        if (webCamTexture.width < desiredWidth)
        {
            desiredWidth = (int)(desiredWidth * 0.5f);
        }
        if (webCamTexture.height < desiredHeight)
        {
            desiredHeight = webCamTexture.height;
        }
        // Horizontal offset that centers the crop: a 1280-wide camera on a 1920-wide screen gives
        // a desiredWidth of 960 and a buffer of (1280-960)/2 = 160.
        buffer = (int)((webCamTexture.width - desiredWidth) * 0.5f);
        // Old textures are destroyed first because Unity textures are not freed by garbage
        // collection.
        if (feedTexture != null)
        {
            Destroy(feedTexture);
        }
        if (tempFeedTexture != null)
        {
            Destroy(tempFeedTexture);
        }
        feedTexture = new Texture2D(desiredWidth, desiredHeight);
        tempFeedTexture = new Texture2D(desiredWidth, desiredHeight);
        while (true)
        {
            if (GameController.state.value == GameController.State.Play)
            {
                if (!webCamTexture.isPlaying)
                {
                    webCamTexture.Play();
                }
                feedTexture.SetPixels(webCamTexture.GetPixels(buffer, 0, desiredWidth, desiredHeight));
                feedTexture.Apply();
                targetImage.texture = feedTexture;
            }
            else if (webCamTexture.isPlaying)
            {
                webCamTexture.Stop();
            }
            yield return null;
        }
    }

    public void TakePhoto()
    {
        if (takePhotoSequence != null)
        {
            this.StopCoroutine(takePhotoSequence);
        }
        takePhotoSequence = TakePhotoSequence();
        this.StartCoroutine(takePhotoSequence);
    }

    IEnumerator TakePhotoSequence()
    {
        // ReadPixels reads the current render target, so this waits until the frame has finished
        // rendering.
        yield return new WaitForEndOfFrame();
        if (feedTexture != null)
        {
            tempFeedTexture.SetPixels(feedTexture.GetPixels());
            tempFeedTexture.Apply();
        }
        // captureTexture must be at least 960 by 1200; the region starts at the bottom-left of the
        // screen.
        captureTexture.ReadPixels(new Rect(0, 0,960,1200), 0,0);
        captureTexture.Apply();
        this.StartCoroutine(CopyTexture(captureTexture));
        yield return null;
    }

    IEnumerator CopyTexture(Texture2D tex)
    {
        // Scaling works on a copy, so captureTexture keeps its size.
        var pix = tex.GetPixels32();
        var destTex = new Texture2D(tex.width, tex.height);
        destTex.SetPixels32(pix);
        destTex.Apply();
        TextureScale.Bilinear(destTex, 480, 600);
        yield return new WaitForSeconds(0.5f);
        byte[] bytes = destTex.EncodeToJPG();
        File.WriteAllBytes(path, bytes);
        Destroy(destTex);
    }

    public void SetCamera(int index = 9)
    {
        webCamTexture.Stop();
        // The default of 9 means toggle: index 1 when the current device is the first, otherwise
        // 0. An index past the end falls back to 0, so with one camera the toggle stays on device
        // 0.
        if (index == 9)
        {
            index = webCamTexture.deviceName == devices[0].name ? 1 : 0;
        }
        if (index > devices.Length - 1)
        {
            index = 0;
        }
        webCamTexture.deviceName = devices[index].name;
        webCamTexture.Play();
       
        if (showFeedSequence != null)
        {
            this.StopCoroutine(showFeedSequence);
        }
        // Restarting ShowFeed recomputes the crop and the textures for the new camera's
        // resolution.
        showFeedSequence = ShowFeed();
        this.StartCoroutine(showFeedSequence);
    }

    public void SwitchCamera()
    {
        webCamTexture.Stop();
        // Toggles between the first two devices without restarting ShowFeed, so the crop keeps the
        // old sizes; at least two devices are needed.
        webCamTexture.deviceName = webCamTexture.deviceName == devices[0].name ? devices[1].name : devices[0].name;
        webCamTexture.Play();
    }
}
