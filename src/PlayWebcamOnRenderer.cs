/*
 * Shows a live camera feed on this object's renderer, preferring a front-facing camera at 480 by
 * 640. The static helper picks the device and builds the texture unstarted, so the caller must
 * call Play.
 */
using UnityEngine;

public class PlayWebcamOnRenderer : MonoBehaviour
{
    WebCamTexture wcamTex;

    void Start()
    {
        Renderer mat = GetComponent<Renderer>();
        // Filled in through ref by PrepareWebCamTexture with the camera it picks.
        WebCamDevice wcamDevice = new WebCamDevice();
        wcamTex = PrepareWebCamTexture(ref wcamDevice, true, 480, 640);
        mat.material.mainTexture = wcamTex;
        wcamTex.Play();
    }

    void Update()
    {
    }

    void OnEnable()
    {
        if (wcamTex != null)
        {
            wcamTex.Play();
        }
    }

    void OnDisable()
    {
        if (wcamTex != null)
        {
            wcamTex.Stop();
        }
    }

    public static WebCamTexture PrepareWebCamTexture(ref WebCamDevice device, bool frontFace, int width, int height)
    {
        WebCamTexture wcamTex = null;
        // Takes the first device whose facing matches frontFace and stops looking.
        for (int i = 0; i < WebCamTexture.devices.Length; i++) 
        {
            if (WebCamTexture.devices[i].isFrontFacing == frontFace)
            {
                Debug.Log(i + " name " + WebCamTexture.devices[i].name + " isFrontFacing " + WebCamTexture.devices[i].isFrontFacing);
                device = WebCamTexture.devices[i];
                wcamTex = new WebCamTexture(device.name, width, height);
                break;
            }
        }
        // With no match, falls back to the first listed device, which requires at least one camera
        // to be present.
        if (wcamTex == null)
        {
            device = WebCamTexture.devices[0];
            wcamTex = new WebCamTexture(device.name, width, height);
        }
        Debug.Log("width " + wcamTex.width + " height " + wcamTex.height + " fps " + wcamTex.requestedFPS);
        return wcamTex;
    }
}
