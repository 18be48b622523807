/*
 * Streams the default camera live into the attached RawImage, asking only for the screen's width
 * and leaving the height to the device.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class PlayMovieTextureOnUI : MonoBehaviour
{
    private RawImage rawimage;
    private WebCamTexture webcamTex;
    void Start()
    {
        rawimage = GetComponent<RawImage>();
        webcamTex = new WebCamTexture();
        webcamTex.requestedWidth = Screen.width;
        rawimage.texture = webcamTex;
        rawimage.material.mainTexture = webcamTex;
        webcamTex.Play();
    }

    void OnEnable()
    {
        if (webcamTex != null)
            webcamTex.Play();
    }

    void OnDisable()
    {
        if (webcamTex != null)
            webcamTex.Stop();
    }
}
