/*
 * Drives the on-screen head from the face-tracking plugin. Start initializes the plugin and hooks
 * OnPreviewStart. When the preview arrives, initCameraTexture calibrates the camera matrix, lays
 * out the video quad, sets the cameras and marks the tracker ready. From then on, Update reads the
 * 66 tracked points and the head pose each frame and smooths the pose over a ring of filterWindow
 * frames onto anchor3D. It also turns distances between chosen point pairs into blend-shape
 * weights on the current head's SkinnedMeshRenderer, and TrackerStatus reports OK or RECOVERING as
 * it shows or hides the head.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using ULSTrackerForUnity;

namespace Eltanix.SelfieMode
{
	public class ULSTracker : MonoBehaviour
	{
		/// <summary>
		/// Feature points per frame; m_trackPoints holds them as 132 interleaved floats, with x at
		/// 2i and y at 2i+1.
		/// </summary>
		private const int MAX_TRACKER_POINTS = 66;

		/// <summary>
		/// Regexes to detect a device model that needs the opposite preview rotation
		/// </summary>
		private static readonly Regex s_nexus = new Regex( "nexus", RegexOptions.IgnoreCase );
		/// <summary>
		/// Both patterns must match SystemInfo.deviceModel for initCameraTexture to use −90 instead
		/// of 90.
		/// </summary>
		private static readonly Regex s_six = new Regex( "6", RegexOptions.IgnoreCase );

		#region properties

		/// <summary>
		/// Reference to the scene's AR camera
		/// </summary>
		public Camera ARCamera;
		/// <summary>
		/// Reference to the background video preview
		/// </summary>
		public Transform videoPreviewTransform;
		/// <summary>
		/// Anchor node in-scene (empty)
		/// </summary>
		public Transform anchor3D;
		/// <summary>
		/// Reference to an object that has a renderer component attached
		/// </summary>
		public Renderer cameraRenderer;

		/// <summary>
		/// Written into the intrinsic matrix's focal entries when the preview starts, and also used
		/// as the preview's depth.
		/// </summary>
		[Range( 1f, 10000f )]
		public float _focal_length = 5120f;

		public CharacterBindData characterBindData;
		/// <summary>
		/// Amount of frames in the filter
		/// </summary>
		/// Default: 4
		public int filterWindow = 4;
		#endregion

		/// <summary>
		/// An array of SkinnedMeshRenderer references
		/// </summary>
		[SerializeField, Tooltip("An array of SkinnedMeshRenderer references")]
		private SkinnedMeshRenderer[] m_skinnedMeshRenderers = {};

		/// <summary>
		/// Status of the tracker
		/// </summary>
		public TrackStatus TrackerStatus { get { return m_trackerStatus; } }

		private Dictionary<SelfieModeHeads, SkinnedMeshRenderer> m_selfieModeHeadToSkinnedMeshRenderer;

		/// <summary>
		/// A row-major 3×3 pinhole matrix: entries 0 and 4 are the focal lengths and entries 2 and
		/// 5 the principal point. initCameraTexture replaces these values from the preview size, so
		/// a 640×480 preview gives 320 and 240.
		/// </summary>
		private float[] m_intrinsicCameraMatrix = {
			5120, 0,    320,
			0,    5120, 240,
			0,    0,    1};

		private List<Vector3> m_marker2d = new List<Vector3>();        // marker 2d points

		private float[]   m_trackPoints = new float[132];
		private float[]   m_fovx        = new float[1];
		private float[]   m_fovy        = new float[1];
		private float[]   m_matrix      = new float[16];

		/// <summary>
		/// A simple tracker filter
		/// </summary>
		private int m_currentFilterFrame;
		/// <summary>
		/// Ring buffers indexed by m_currentFilterFrame; each frame overwrites one slot, and the
		/// averages over all slots are applied to the transform.
		/// </summary>
		private Vector3[] m_localPositionFilter;
		private Quaternion[] m_localRotationFilter;
		private Vector3[] m_localScaleFilter;

		private Matrix4x4 m_transformationMatrix;
		/// <summary>
		/// Rotates by −rotate about Z and flips X and Y; it is set in initCameraTexture and applied
		/// after the plugin's pose.
		/// </summary>
		private Matrix4x4 m_adjustMatrix;
		private Matrix4x4 m_armMatrix;

		/// <summary>
		/// Set only when the preview starts; Update does nothing before that.
		/// </summary>
		private bool m_initDone;
		private TrackStatus m_trackerStatus;

		private SkinnedMeshRenderer m_skinnedMeshRenderer;

		#region UNITY methods

		void Awake()
		{
			//Frame filter
			m_localPositionFilter = new Vector3[filterWindow];
			m_localRotationFilter = new Quaternion[filterWindow];
			m_localScaleFilter    = new Vector3[filterWindow];

			// Pre-filling all 66 entries lets Update assign by index.
			for (int i=0; i < MAX_TRACKER_POINTS; i++)
			{
				m_marker2d.Add(Vector3.zero);
			}

			// Initialize dictionary
			m_selfieModeHeadToSkinnedMeshRenderer = new Dictionary<SelfieModeHeads, SkinnedMeshRenderer>();
			// Get all SelfieModeHeads
			var selfieModeHeads = Enum.GetValues( typeof(SelfieModeHeads) ) as SelfieModeHeads[];
			// Heads and renderers pair by position in enum order; the shorter of the two lengths
			// bounds the loop, and null renderers are skipped.
			for( int i = 0, minLength = Mathf.Min( selfieModeHeads.Length, m_skinnedMeshRenderers.Length); i < minLength; ++i )
			{
				SelfieModeHeads head = selfieModeHeads[i];
				SkinnedMeshRenderer renderer = m_skinnedMeshRenderers[i];
				if( renderer )
				{
					m_selfieModeHeadToSkinnedMeshRenderer.Add( head, renderer );
				}
			}
		}

		void Start ()
		{
			// Passing the current head as both arguments seeds the renderer before any change
			// event fires.
			OnCharacterChanged( CharacterManager.Instance.CurrentSelfieModeHead, CharacterManager.Instance.CurrentSelfieModeHead );

			InitializeTrackerAndCheckKey();
			Application.targetFrameRate = 60;
		}

		void OnDestroy()
		{
			// Unhooks the preview callback before terminating the plugin.
			ULSTrackerForUnity.Plugins.OnPreviewStart -= initCameraTexture;
			ULSTrackerForUnity.Plugins.ULS_UnityTrackerTerminate();
		}

		void OnEnable()
		{
			if( CharacterManager.Instance )
			{
				CharacterManager.Instance.OnCharacterChanged.AddListener( OnCharacterChanged );
			}
		}

		void OnDisable()
		{
			if( CharacterManager.Instance )
			{
				CharacterManager.Instance.OnCharacterChanged.RemoveListener( OnCharacterChanged );
			}
		}

		// Update is called once per frame
		void Update () {
			//After initialization, start tracking
			if (!m_initDone)
			{
				return;
			}

			// Until there is a renderer, binding data and an unlocked current head, Update returns
			// without touching the head's visibility.
			if( !m_skinnedMeshRenderer )
			{
				return;
			}

			if( !characterBindData )
			{
				return;
			}

			if( !Globals.SaveData.GetIsHeadUnlocked( CharacterManager.Instance.CurrentSelfieModeHead ) )
			{
				return;
			}

			// A positive return means points were found and m_trackPoints filled; otherwise the
			// head is hidden and the status becomes RECOVERING.
			if( ULSTrackerForUnity.Plugins.ULS_UnityGetPoints( m_trackPoints ) > 0 ) // tracking 66 feature points
			{
				m_trackerStatus = TrackStatus.Ok;

				GameObject characterCurr = CharacterManager.Instance.CurrentSelfieModeHeadGameObject;

				if( !characterCurr.activeSelf )
				{
					characterCurr.SetActive( true );
				}

				for (int i=0; i < MAX_TRACKER_POINTS; i++)
				{
					m_marker2d[i] = new Vector3(m_trackPoints[i*2+0],m_trackPoints[i*2+1],0);
				}

				// Calculate RT matrix
				ULSTrackerForUnity.Plugins.ULS_UnityGetTransform( m_matrix, m_intrinsicCameraMatrix, null );

				// Copies the plugin's 16 floats through Matrix4x4's single-index accessor, which
				// is column-major.
				for  (int i=0; i<16; i++)
				{
					m_transformationMatrix[i] = m_matrix[i];
				}

				// The product applies the tracker pose first and the preview adjustment after it.
				m_armMatrix = m_adjustMatrix * m_transformationMatrix;
				SetTransformFromMatrix(anchor3D,ref m_armMatrix);

				// Each pair's pixel distance is divided by this before being mapped into its
				// blend-shape range.
				float imageScale = ULSTrackerForUnity.Plugins.ULS_UnityGetScaleInImage();

				// Jaw
				SetBlendShapeFromPointIndices(28, 29, imageScale, 0, 10, characterBindData.jaw);

				// Eyes
				SetBlendShapeFromPointIndices(15, 17, imageScale, 2.0f, 0.5f, characterBindData.eyeLeft);
				// Eyes use min 2.0 and max 0.5, which inverts the mapping, so a smaller distance
				// between the points gives a weight nearer limits.y.
				SetBlendShapeFromPointIndices(19, 21, imageScale, 2.0f, 0.5f, characterBindData.eyeRight);

				// Left eyebrows
				SetBlendShapeFromPointIndices(5, 14, imageScale, 7, 9, characterBindData.browLeftOuter);
				SetBlendShapeFromPointIndices(6, 16, imageScale, 7, 9, characterBindData.browLeftInner);
				// This range runs from 5.5 down to 4, so the weight rises as the points move
				// closer. A normalized distance of 8 gives 0.5 of the inner range (7–9) but clamps
				// to limits.x for the lowerer.
				SetBlendShapeFromPointIndices(6, 16, imageScale, 5.5f, 4, characterBindData.browLeftLowerer);

				// Right eyebrows
				SetBlendShapeFromPointIndices(8, 20, imageScale, 7, 8.5f, characterBindData.browRightOuter);
				SetBlendShapeFromPointIndices(7, 18, imageScale, 7, 9, characterBindData.browRightInner);
				SetBlendShapeFromPointIndices(7, 18, imageScale, 5.5f, 4, characterBindData.browRightLowerer);

				// Lip stretchers
				SetBlendShapeFromPointIndices(22, 2, imageScale, 13, 17, characterBindData.lipStretcherLeft);
				SetBlendShapeFromPointIndices(25, 2, imageScale, 13, 17, characterBindData.lipStretcherRight);
			}
			else
			{
				m_trackerStatus = TrackStatus.Recovering;

				GameObject characterCurr = CharacterManager.Instance.CurrentSelfieModeHeadGameObject;

				if( characterCurr.activeSelf )
				{
					characterCurr.SetActive( false );
				}
			}
		}
		#endregion

		/// <summary>
		/// Called by the CharacterManager.OnCharacterChanged event
		/// </summary>
		/// <param name="current"></param>
		/// <param name="previous"></param>
		private void OnCharacterChanged( SelfieModeHeads current, SelfieModeHeads previous )
		{
			// Throws KeyNotFoundException if the head has no renderer in the map, so every
			// selectable head needs one.
			m_skinnedMeshRenderer = m_selfieModeHeadToSkinnedMeshRenderer[current];
		}

		void InitializeTrackerAndCheckKey()
		{
			m_trackerStatus = TrackStatus.Init;

			ULSTrackerForUnity.Plugins.OnPreviewStart += initCameraTexture;

			int trackerCheckNum = ULSTrackerForUnity.Plugins.ULS_UnityTrackerInit();

			// A negative result leaves the status OFF. On success the status reads OK until the
			// first frame after the preview starts in which no points are found.
			if (trackerCheckNum < 0)
			{
				Debug.Log("Failed to initialize tracker.");
				m_trackerStatus = TrackStatus.Off;
			}
			else
			{
				m_trackerStatus = TrackStatus.Ok;
				Debug.Log("Tracker initialization succeeded");
			}
		}

		/// <summary>
		/// Called by the plugin when the preview starts; the device check below replaces the
		/// incoming rotate value.
		/// </summary>
		void initCameraTexture(Texture preview, int rotate)
		{
			int texHeight = preview.height;
			int texWidth = preview.width;

			if (cameraRenderer != null)
			{
				cameraRenderer.material.mainTexture = preview;
			}

			//Camara property set
			m_intrinsicCameraMatrix[0] = _focal_length;
			m_intrinsicCameraMatrix[4] = _focal_length;
			// Uses integer division, so an odd width or height loses its half pixel.
			m_intrinsicCameraMatrix[2] = texWidth/2;
			m_intrinsicCameraMatrix[5] = texHeight/2;

			// Fills m_fovx and m_fovy; m_fovx then becomes the AR camera's field of view.
			ULSTrackerForUnity.Plugins.ULS_UnityCalibration(m_intrinsicCameraMatrix,texWidth, texHeight, m_fovx, m_fovy);

			if (s_nexus.IsMatch(SystemInfo.deviceModel) && s_six.IsMatch(SystemInfo.deviceModel))
			{
				rotate = -90;
			}
			else
			{
				rotate = 90;
			}

			//Video preview setting
			float nor = Mathf.Sin(rotate* Mathf.Deg2Rad);

			videoPreviewTransform.localScale    = new Vector3(texWidth, texHeight, 1.0f);
			videoPreviewTransform.localPosition = new Vector3(texWidth/2, texHeight/2, 1.0f);

			videoPreviewTransform.parent.transform.eulerAngles =    new Vector3(0.0f,0.0f, rotate);
			// With rotate 90, nor is 1, so a 640×480 preview puts the parent at (240, −320, focal
			// length); with −90 the signs of the first two flip.
			videoPreviewTransform.parent.localPosition = new Vector3((texHeight / 2) * nor, (texWidth / 2) * -nor, _focal_length);

			// Scales by both the screen and preview aspect ratios. For example, a 1080×1920
			// portrait screen and a 640×480 preview give 320 × (1920/1080) × 0.75 ≈ 426.7.
			float screenAspectRatio = ((float)Screen.height / (float)Screen.width) * ((float)texHeight / (float)texWidth);
			Camera.main.orthographicSize = (texWidth / 2) * screenAspectRatio;

			ARCamera.fieldOfView = m_fovx[0];

			m_adjustMatrix = Matrix4x4.TRS(Vector3.zero,Quaternion.Euler(new Vector3(0,0,-rotate)), new Vector3(-1,-1,1));

			// From here Update starts tracking.
			m_initDone = true;
		}

		public void SetTransformFromMatrix( Transform transform, ref Matrix4x4 matrix )
		{
			// Writes this frame's pose into the current slot, then applies the average of all
			// slots.
			m_localPositionFilter[m_currentFilterFrame] = ARUtils.GetTranslationFromMatrix(ref matrix);
			m_localRotationFilter[m_currentFilterFrame] = ARUtils.GetRotationFromMatrix(ref matrix);
			m_localScaleFilter[m_currentFilterFrame]    = ARUtils.GetScaleFromMatrix(ref matrix);

			transform.localPosition = Vector3Average(m_localPositionFilter);
			transform.localRotation = QuaternionAverage(m_localRotationFilter);
			transform.localScale    = Vector3Average(m_localScaleFilter);

			// Advances the ring slot and wraps at filterWindow; with 4, the slots go 0, 1, 2, 3,
			// 0.
			m_currentFilterFrame ++;

			if (m_currentFilterFrame >= filterWindow)
			{
				m_currentFilterFrame = 0;
			}
		}

		Vector3 Vector3Average(Vector3[] values)
		{
			Vector3 retVal =  Vector3.zero;
			for (int i= 0;i<values.Length;i++)
			{
				retVal+= values[i];
			}
			// Divides by the array length, so every slot counts.
			retVal/= values.Length;

			return retVal;
		}

		Quaternion QuaternionAverage(Quaternion[] qArray)
		{
			Quaternion q = qArray[0];

			for (int i=1; i<qArray.Length; i++)
			{
				// Slerping with weight 1/(i+1) folds each rotation in as a running mean: the
				// second gets 1/2, the third 1/3 and the fourth 1/4, which approximates an average
				// when the rotations are close.
				var w = 1.0f / (i+1);
				q = Quaternion.Slerp(q, qArray[i], w);
			}

			return q;
		}

		void SetBlendShapeFromPointDistance(float distance, float scale, float minValue, float maxValue, CharacterBlendshapeData data )
		{
			// For example, distance 30 at scale 3 gives 10; with min 0 and max 10 that maps to 1,
			// so the weight becomes limits.y. InverseLerp clamps, so values outside the range
			// stick at the limits.
			float delta = distance / scale;

			delta = Mathf.InverseLerp(minValue,maxValue,delta);
			delta = Mathf.Lerp(data.limits.x, data.limits.y, delta);

			if (m_skinnedMeshRenderer != null)
			{
				m_skinnedMeshRenderer.SetBlendShapeWeight(data.blendShapeIndex, delta);
			}
		}

		void SetBlendShapeFromPointIndices(int pointIndex1, int pointIndex2, float scale, float minValue, float maxValue, CharacterBlendshapeData data )
		{
			// Only x and y count, and z is 0 in every m_marker2d entry.
			float distance = Vector2.Distance(m_marker2d[pointIndex1], m_marker2d[pointIndex2]);
			SetBlendShapeFromPointDistance( distance, scale, minValue, maxValue, data );
		}
	}
}
