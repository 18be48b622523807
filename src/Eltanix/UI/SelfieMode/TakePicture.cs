/*
 * Turns a button into a shutter that renders a set of scene cameras into one screen-sized image
 * and saves it to the device gallery as a PNG through CaptureAndSave. Awake clones each target
 * camera and disables the clones, so they draw only when Render is called by hand. The button
 * stays non-interactable until the tracker plugin reports that its camera preview has started.
 * OnPreviewStart then allocates the textures, subscribes to the save callbacks and wires the
 * click. OnDestroy undoes that work only if it happened.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.SelfieMode
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(CaptureAndSave))]
    public class TakePicture : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Array of Cameras that will be rendered (in order) to the camera roll")]
        private Camera[] m_targetCameras;

        private Button m_button;
        private CaptureAndSave m_captureAndSave;
        /// <summary>
        /// Disabled clones of m_targetCameras, in the same order; an entry is null if the clone has
        /// no Camera component.
        /// </summary>
        private Camera[] m_copiedCameras;

        /// <summary>
        /// Guards OnDestroy: the textures and subscriptions exist only once OnPreviewStart has run.
        /// </summary>
        private bool m_hasPreviewStarted;
        private int m_textureWidth;
        private int m_textureHeight;
        private Texture2D m_texture;
        private RenderTexture m_renderTexture;

        private void Awake()
        {
            m_button = GetComponent<Button>();
            // Starts non-interactable because OnClick needs m_renderTexture and m_texture, which
            // are created only in OnPreviewStart.
            m_button.interactable = false;

            m_captureAndSave = GetComponent<CaptureAndSave>();
            m_hasPreviewStarted = false;

            m_copiedCameras = new Camera[m_targetCameras.Length];
            for (int i = 0; i < m_targetCameras.Length; ++i)
            {
                GameObject copiedCameraObj = (GameObject)Instantiate(m_targetCameras[i].gameObject);
                Camera copiedCamera = copiedCameraObj.GetComponent<Camera>();
                if (copiedCamera)
                {
                    copiedCamera.enabled = false;
                }

                m_copiedCameras[i] = copiedCamera;
            }
        }

        private void Start()
        {
            // the preview will not start (and will result in a giant black sphere) if
            // the user picked "no" for camera access on startup; additionally, the
            // shutter button will not be worked on until the preview has started!
            // so, we need to account for all of this...
            ULSTrackerForUnity.Plugins.OnPreviewStart += OnPreviewStart;
        }

        private void OnPreviewStart(Texture previewTexture, int rotation)
        {
            m_hasPreviewStarted = true;
            // Both textures take the screen size at the moment the preview starts, for example
            // 1080 by 1920 on a portrait phone, and are never resized afterwards.
            m_textureWidth = Screen.width;
            m_textureHeight = Screen.height;

            m_texture = new Texture2D(m_textureWidth, m_textureHeight, TextureFormat.ARGB32, false);
            // The 24-bit depth buffer lets each camera depth-test while rendering into this
            // texture.
            m_renderTexture = new RenderTexture(m_textureWidth, m_textureHeight, 24, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            m_renderTexture.Create();

            CaptureAndSaveEventListener.onError += OnCaptureAndSaveError;
            CaptureAndSaveEventListener.onSuccess += OnCaptureAndSaveSuccess;
            m_button.interactable = true;
            m_button.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            ULSTrackerForUnity.Plugins.OnPreviewStart -= OnPreviewStart;

            if (m_hasPreviewStarted)
            {
                Destroy(m_texture);
                m_renderTexture.Release();
                Destroy(m_renderTexture);

                CaptureAndSaveEventListener.onError -= OnCaptureAndSaveError;
                CaptureAndSaveEventListener.onSuccess -= OnCaptureAndSaveSuccess;
                m_button.onClick.RemoveListener(OnClick);
            }
        }

        private void OnCaptureAndSaveError(string message)
        {
            Debug.Log(message);
        }

        private void OnCaptureAndSaveSuccess(string message)
        {
            Debug.Log(message);
        }

        private void OnClick()
        {
            RenderTexture previousRenderTexture = RenderTexture.active;

            // take screenshot-like things from each camera
            for (int i = 0; i < m_copiedCameras.Length; ++i)
            {
                Camera currentCamera = m_copiedCameras[i];

                // caching the camera render texture
                RenderTexture camRenderTexture = currentCamera.targetTexture;

                // setting the camera target texture
                currentCamera.targetTexture = m_renderTexture;
                currentCamera.Render();

                // reverting the camera render texture
                currentCamera.targetTexture = camRenderTexture;
            }

            // ReadPixels copies from whichever render texture is active, so the shared one is made
            // active for the copy and the previous one is restored afterwards.
            RenderTexture.active = m_renderTexture;
            m_texture.ReadPixels(new Rect(0, 0, m_textureWidth, m_textureHeight), 0, 0);

            RenderTexture.active = previousRenderTexture;

            // finally, saving to the gallery using CaptureAndSave
            m_captureAndSave.SaveTextureToGallery(m_texture, ImageType.PNG);
        }
    }
}
