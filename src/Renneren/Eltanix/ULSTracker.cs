/*
 * Drives a face-tracker plugin and maps its output onto a character. Start registers the preview
 * callbacks and initialises the plugin. The preview-start callback then calibrates the camera from
 * the preview size, positions the video quad and cameras, and sets initDone; Update does nothing
 * until that happens. Each frame after that, Update pulls 66 2D landmark points and a 4x4 pose
 * matrix. The pose, corrected by a matrix built during calibration, drives anchor3D. Distances
 * between landmark pairs, divided by the plugin's image scale, are remapped into blend-shape
 * weights on the character mesh. TrackerStatus switches between Ok and Recovering, and the
 * character face is shown or hidden to match.
 */
using Renneren.Eltanix;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Renneren.Eltanix
{
    public class ULSTracker : MonoBehaviour, ITracker
    {
        public SkinnedMeshRenderer character;

        TrackStatus ITracker.TrackerStatus { get { return TrackerStatus; } }
        /// <summary>
        /// Each point takes two floats (x, y) in _trackPoints, hence the 132-element buffer.
        /// </summary>
        private const int MAX_TRACKER_POINTS = 66;

        private List<Vector3> _marker2d = new List<Vector3>();

        Matrix4x4 transformationM, adjustMatrix, ARM;
        public TrackStatus TrackerStatus = TrackStatus.Init;

        float[] _trackPoints = new float[MAX_TRACKER_POINTS * 2];

        bool initDone = false;
        public Camera ARCamera;

        /// <summary>
        /// One-element arrays serve as out-parameters that the plugin fills during calibration.
        /// </summary>
        float[] _fovx = new float[1];
        float[] _fovy = new float[1];

        float[] _mtx = new float[4 * 4];
        public Transform targetTransform;
        public Vector3 Translation;
        public Vector3 Rotation;
        public Vector3 Scale;
        public Transform anchor3D;
        public Renderer cameraRenderer;

        bool enableTracker = true;
        [Range(1.0f, 10000.0f)]
        public float _focal_length = 5120.0f;
        /// <summary>
        /// 3x3 pinhole intrinsics: focal length at indices 0 and 4, principal point at 2 and 5.
        /// initCameraTexture overwrites these for each preview.
        /// </summary>
        float[] intrinsic_camera_matrix = { 5120.0f, 0, 320.0f, 0, 5120.0f, 240, 0, 0, 1 };

        public Renneren.Eltanix.ULS.CharacterBindData characterBindData;

        void Start()
        {
            for (int i = 0; i < MAX_TRACKER_POINTS; ++i)
            {
                _marker2d.Add(Vector3.zero);
            }

            InitializeTrackerAndCheckKey();
            Application.targetFrameRate = 60;
        }

        void InitializeTrackerAndCheckKey()
        {
            TrackerStatus = TrackStatus.Init;

            ULSTrackerForUnity.Plugins.OnPreviewStart = initCameraTexture;
            ULSTrackerForUnity.Plugins.OnPreviewUpdate = previewUpdate;

            int ret = ULSTrackerForUnity.Plugins.ULS_UnityTrackerInit();
            // A negative return marks the tracker Off. Update still waits on initDone, which only
            // the preview callback sets.
            if (ret < 0)
            {
                Debug.Log("Failed to initialize tracker.");
                TrackerStatus = TrackStatus.Off;
            }
            else
            {
                TrackerStatus = TrackStatus.Ok;
                Debug.Log("Tracker initialization succeeded");
            }
        }

        void previewUpdate(Texture preview)
        {

        }
        void initCameraTexture(Texture preview, int rotate)
        {
            int width = preview.width, height = preview.height;

            if (cameraRenderer != null)
            {
                cameraRenderer.material.mainTexture = preview;
            }

            intrinsic_camera_matrix[0] = _focal_length;
            intrinsic_camera_matrix[4] = _focal_length;
            // Integer division: a 640x480 preview gives a principal point of (320, 240), and an
            // odd width such as 641 also gives 320.
            intrinsic_camera_matrix[2] = width / 2;
            intrinsic_camera_matrix[5] = height / 2;

            ULSTrackerForUnity.Plugins.ULS_UnityCalibration(intrinsic_camera_matrix, width, height, _fovx, _fovy);

            float sin = Mathf.Sin(rotate * Mathf.Deg2Rad);

            targetTransform.localScale = new Vector3(width, height, 1);
            targetTransform.localPosition = new Vector3(width / 2, height / 2, 1);
            targetTransform.parent.transform.eulerAngles = new Vector3(0, 0, rotate);
            // With rotate 90 and a 640x480 preview, sin is 1 and the parent sits at (240, -320,
            // focal length). With rotate 0 it sits at (0, 0, focal length).
            targetTransform.parent.localPosition = new Vector3(height / 2 * sin, width / 2 * -sin, _focal_length);

            // Compares screen aspect with preview aspect. A 1080x1920 portrait screen with a
            // 640x480 preview gives 1920/1080 * 480/640 ≈ 1.333, so orthographicSize becomes 320 *
            // 1.333 ≈ 426.7.
            float s = (float)Screen.height / (float)Screen.width * height / width;

            Camera.main.orthographicSize = width / 2 * s;

            ARCamera.fieldOfView = _fovx[0];
            float cameraVideoRatio = 1.0f / s;

            // Rotates by the opposite of the preview rotation and negates x and y. Update
            // premultiplies every tracked pose by this matrix.
            adjustMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(new Vector3(0, 0, -rotate)), new Vector3(-1, -1, 1));

            initDone = true;
            Calibrate();
        }

        void Calibrate()
        {
            Debug.LogFormat("Calibrating");
        }

        void Update()
        {
            if (!initDone)
            {
                return;
            }

            // Fetched before both null checks. It is toggled in both tracking branches, so
            // GetCharacterFace must return an object.
            var characterFace = CharacterManager.Instance.GetCharacterFace();

            if (character == null)
            {
                return;
            }

            // A positive return means points were produced this frame. Otherwise the face is
            // hidden and the status becomes Recovering.
            if (ULSTrackerForUnity.Plugins.ULS_UnityGetPoints(_trackPoints) > 0)
            {

                TrackerStatus = TrackStatus.Ok;
                if (!characterFace.activeSelf)
                {
                    characterFace.SetActive(true);
                }
                for (int i = 0; i < MAX_TRACKER_POINTS; ++i)
                {
                    _marker2d[i] = new Vector3(_trackPoints[i * 2], _trackPoints[i * 2 + 1], 0);
                }

                ULSTrackerForUnity.Plugins.ULS_UnityGetTransform(_mtx, intrinsic_camera_matrix, null);
                // Matrix4x4's single-index indexer is column-major, so _mtx is read as
                // column-major data.
                for (int j = 0; j < 4 * 4; ++j)
                {
                    transformationM[j] = _mtx[j];
                }
                ARM = adjustMatrix * transformationM;
                ARUtils.SetTransformFromMatrix(anchor3D, ref ARM);
                Translation = anchor3D.localPosition;
                Rotation = anchor3D.localEulerAngles;
                Scale = anchor3D.localScale;

                float imageScale = ULSTrackerForUnity.Plugins.ULS_UnityGetScaleInImage();

                // This check comes after the pose update, so anchor3D still follows the head when
                // no bind data is assigned.
                if (characterBindData == null)
                {
                    Debug.LogErrorFormat("No characterBindData, exiting early");
                    return;
                }

                // Arguments are the two landmark indices, then the scaled-distance range mapped
                // onto the shape's limits; the jaw uses 0 to 10.
                SetBlendShapeFromPointDistance(28, 29, imageScale, 0f, 10, characterBindData.jaw);

                //mercifully kills the eyes on their way out
                SetBlendShapeFromPointDistance(15, 17, imageScale, 2, .5f, characterBindData.eyeLeft);
                // As with the left eye, the range runs from 2 down to 0.5, so it is inverted: a
                // distance of 0.5 or less gives limits.y, and 2 or more gives limits.x.
                SetBlendShapeFromPointDistance(19, 21, imageScale, 2, .5f, characterBindData.eyeRight);

                //brows
                SetBlendShapeFromPointDistance(5, 14, imageScale, 7, 9, characterBindData.browLeftOuter);
                SetBlendShapeFromPointDistance(8, 20, imageScale, 7, 8.5f, characterBindData.browRightOuter);
                SetBlendShapeFromPointDistance(6, 16, imageScale, 7, 9, characterBindData.browLeftInner);
                SetBlendShapeFromPointDistance(7, 18, imageScale, 7, 9, characterBindData.browRightInner);
                // Reuses the inner brow pairs with a reversed range, 5.5 down to 4, so a shorter
                // distance gives a weight nearer limits.y.
                SetBlendShapeFromPointDistance(6, 16, imageScale, 5.5f, 4, characterBindData.browLeftLowerer);
                SetBlendShapeFromPointDistance(7, 18, imageScale, 5.5f, 4, characterBindData.browRightLowerer);
            }
            else
            {
                if (characterFace.activeSelf)
                {
                    characterFace.SetActive(false);
                }
                TrackerStatus = TrackStatus.Recovering;
            }
        }

        /// <summary>
        /// Worked example: points 10 apart with scale 2 give 5. On a 0 to 10 range that is 0.5, and
        /// limits (0, 100) then give weight 50. InverseLerp clamps, so distances outside the range
        /// pin the weight to one of the limits.
        /// </summary>
        void SetBlendShapeFromPointDistance(int pointIndex1, int pointIndex2, float scale, float minValue, float maxValue, Renneren.Eltanix.ULS.CharacterBlendshapeData data)
        {
            //get 2D point distance
            float pointDistance = Vector2.Distance(_marker2d[pointIndex1], _marker2d[pointIndex2]);
            float modifiedValue = pointDistance / scale;

            //apply limits to this random distance value
            modifiedValue = Mathf.InverseLerp(minValue, maxValue, modifiedValue);
            //lerp between the min and max range to get the final float value
            modifiedValue = Mathf.Lerp(data.limits.x, data.limits.y, modifiedValue);

            if (character != null)
            {
                character.SetBlendShapeWeight(data.blendShapeIndex, modifiedValue);
            }
        }

        public void ResetBindings()
        {

        }
    }
}
