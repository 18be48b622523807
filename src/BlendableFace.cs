/*
 * Drives a skinned character's blend shapes and a 3D anchor from a face tracker plugin. Start
 * fills the marker list and registers the preview callbacks before initializing the tracker. When
 * the preview starts, initCameraTexture sizes and rotates the preview quad, calibrates the tracker
 * with an intrinsic matrix built from the focal length and frame size, fits the AR camera viewport
 * and sets initDone. Update does nothing before that. Afterwards, on each frame that has points,
 * it copies the 2D landmarks, applies the corrected pose to _anchor3d, and turns distances between
 * landmark pairs into blend weights from 0 to 100.
 */
using System.Collections.Generic;
using UnityEngine;
using ULSTrackerForUnity;

class BlendableFace : MonoBehaviour
{
    public SkinnedMeshRenderer character;

    /// <summary>
    /// _trackPoints holds the landmarks as interleaved x,y values, so it is twice this length.
    /// </summary>
    private const int MAX_TRACKER_POINTS = 66;

    private Matrix4x4 transformationM;
    /// <summary>
    /// Built once in initCameraTexture and multiplied on the left of every tracker pose in Update.
    /// </summary>
    private Matrix4x4 adjustMatrix;
    private Matrix4x4 ARM;
    /// <summary>
    /// Only initCameraTexture sets this, so Update skips all tracking until the preview has
    /// started.
    /// </summary>
    private bool initDone = false;
    private List<Vector3> _marker2d = new List<Vector3>();
    private float[] _trackPoints = new float[MAX_TRACKER_POINTS * 2];
    /// <summary>
    /// The calibration call needs arrays it can write back into, so these have one element each;
    /// _fovx[0] becomes the AR camera's field of view.
    /// </summary>
    private float[] _fovx = new float[1];
    private float[] _fovy = new float[1];
    private float[] _mtx = new float[16];

    public GameObject _anchor2d;
    public GameObject _anchor3d;
    public Camera ARCamera;
    private Transform _helmet;

    private bool enableTracker = true;

    [Range(1, 10000)]
    public float _focal_length = 5120;
    /// <summary>
    /// Row-major 3x3 matrix with the focal lengths at indices 0 and 4 and the principal point at 2
    /// and 5. initCameraTexture overwrites those four entries, so these literals hold only until
    /// the preview starts.
    /// </summary>
    private float[] intrinsic_camera_matrix =
    {
        5120,0,320,
        0,5120,240,
        0,0,1
    };
    
    // Use this for initialization
    void Start()
    {
        _helmet = _anchor3d.transform.GetChild(0);

        // The list is filled to full length here because Update assigns landmarks by index rather
        // than adding them.
        for (int i = 0; i < MAX_TRACKER_POINTS; i++)
        {
            _marker2d.Add(Vector3.zero);
        }
        InitializeTrackerAndCheckKey();
        
        Application.targetFrameRate = 60;
    }

    private void InitializeTrackerAndCheckKey()
    {
        // initCameraTexture is the only path that sets initDone, so without this callback Update
        // never applies tracking.
        Plugins.OnPreviewStart = initCameraTexture;
        Plugins.OnPreviewUpdate = previewUpdate;
        
        int ret = Plugins.ULS_UnityTrackerInit();
        // A negative result is only logged; there is no retry and nothing is disabled.
        if (ret < 0)
        {
            Debug.Log("Failed to initialize tracker.");
            return;
        }
        else
        {
            Debug.Log("Tracker initialization succeeded");
        }
    }

    private void previewUpdate(Texture preview)
    {
    }

    private void initCameraTexture(Texture preview, int rotate)
    {
        int w = preview.width;
        int h = preview.height;

        GetComponent<Renderer>().material.mainTexture = preview;
        
        intrinsic_camera_matrix[0] = _focal_length;
        intrinsic_camera_matrix[4] = _focal_length;
        // Integer division gives the frame centre: for a 640x480 frame the principal point is
        // (320, 240).
        intrinsic_camera_matrix[2] = w / 2;
        intrinsic_camera_matrix[5] = h / 2;

        Plugins.ULS_UnityCalibration(intrinsic_camera_matrix, w, h, _fovx, _fovy);

        // The rotation is in degrees, so sin is 0 for 0 and 180 and ±1 for 90 and 270.
        float sin = Mathf.Sin(((float)rotate) * Mathf.PI / 180.0f);
        
        transform.localScale = new Vector3(w, h, 1);
        transform.localPosition = new Vector3(w / 2, h / 2, 1);
        transform.parent.transform.eulerAngles = new Vector3(0, 0, (float)rotate);
        // For rotate 90 with w 640 and h 480, sin is 1 and the parent moves to (240, -320, 0).
        transform.parent.localPosition = new Vector3(h / 2 * sin, w / 2 * -sin, 0);

        // Screen aspect (height/width) times frame aspect (h/w). For a 1080x1920 portrait screen
        // and a 640x480 frame this gives 1.333, so orthographicSize is 320 * 1.333, about 426.7.
        float xscale = (float)Screen.height / (float)Screen.width * h / w;
        Camera.main.orthographicSize = w / 2 * xscale;
        ARCamera.fieldOfView = _fovx[0];

        // The viewport height is 1/xscale, centred vertically. With xscale 1.333 the rect is y
        // 0.125 and height 0.75.
        float normalizedHeight = 1.0f / xscale;
        ARCamera.rect = new Rect(new Vector2(0, (1 - normalizedHeight) * 0.5f), new Vector2(1, normalizedHeight));
        // This undoes the preview rotation about Z and mirrors X and Y.
        adjustMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(new Vector3(0, 0, -rotate)), new Vector3(-1, -1, 1));

        initDone = true;
        Calibrate();
    }

    private void Calibrate()
    {
        Debug.LogFormat("Calibrating");
    }

    void Update()
    {
        if (!initDone) { return; }

        // A positive return means points are available; otherwise the anchor and the weights keep
        // last frame's values.
        if (0 < Plugins.ULS_UnityGetPoints(_trackPoints))
        {
            // Get points
            for (int i = 0; i < MAX_TRACKER_POINTS; i++)
            {
                _marker2d[i] = new Vector3(_trackPoints[i * 2], _trackPoints[i * 2 + 1], 0);
            }

            // Get transformation matrix
            Plugins.ULS_UnityGetTransform(_mtx, intrinsic_camera_matrix, null);
            // Matrix4x4's single-int indexer is column-major, so _mtx is read as 16 column-major
            // values.
            for (int i = 0; i < 16; i++)
            {
                transformationM[i] = _mtx[i];
            }

            
            ARM = adjustMatrix * transformationM;
            ARUtils.SetTransformFromMatrix(_anchor3d.transform, ref ARM);

            // Distances are divided by this in-image scale, so the weights do not change as the
            // face moves nearer to or farther from the camera.
            float scale = Plugins.ULS_UnityGetScaleInImage();
            
            // Arguments are two landmark indices, the normalized distance range, and the target
            // blend shape index.
            SetBlendShapeFromPointDistance(28, 29, scale, 0, 10.0f, 1);

            // Here minValue is greater than maxValue, so InverseLerp runs backwards: a shorter
            // distance gives a higher weight.
            SetBlendShapeFromPointDistance(15, 17, scale, 2.0f, 1.0f, 18);
            
            SetBlendShapeFromPointDistance(19, 21, scale, 2.0f, 1.0f, 19);
            
            SetBlendShapeFromPointDistance(5, 14, scale, 7.0f, 9.0f, 9);

            SetBlendShapeFromPointDistance(6, 16, scale, 7.0f, 9.0f, 13);
            SetBlendShapeFromPointDistance(7, 18, scale, 7.0f, 9.0f, 14);
            SetBlendShapeFromPointDistance(8, 20, scale, 7.0f, 8.5f, 10);
         
        }
    }
    
    private void SetBlendShapeFromPointDistance(int pointIndex1, int pointIndex2, float scale, float minValue, float maxValue, int blendShapeIndex)
    {
        // Worked example with range (7, 9): a distance of 64 px at scale 8 normalizes to 8,
        // InverseLerp gives 0.5, and the weight is 50. A normalized value of 5 clamps to 0 and
        // gives weight 0.
        float dist = (_marker2d[pointIndex1] - _marker2d[pointIndex2]).magnitude;
        float normalizedDistance = dist / scale;
        normalizedDistance = Mathf.InverseLerp(minValue, maxValue, normalizedDistance);
        normalizedDistance = Mathf.Lerp(0, 100, normalizedDistance);

        character.SetBlendShapeWeight(blendShapeIndex, normalizedDistance);
    }
    
}
