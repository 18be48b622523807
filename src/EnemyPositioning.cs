/*
 * Places an object in cylindrical coordinates around the world origin. The coordinates are a
 * height, a lane that measures horizontal distance in units of LANE_DIFFERENCE, and an angle theta
 * in degrees. Each property setter clamps all three to the constant bounds and repositions the
 * object, which is then turned to face the origin. It runs in edit mode, so Inspector edits move
 * the object immediately.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

[ExecuteInEditMode]
public partial class EnemyPositioning : MonoBehaviour
{
    public const int THETA_MIN = 23;
    public const int THETA_MAX = 157;
    public const int LANE_MIN = 1;
    public const int LANE_MAX = 3;
    public const int HEIGHT_MIN = -5;
    public const int HEIGHT_MAX = 5;
    public static float LANE_DIFFERENCE = 10f;

    [SerializeField]
    private float m_theta;

    [SerializeField]
    private float m_lane;

    [SerializeField]
    private float m_height;

    /// <summary>
    /// Local height of the collider's bounds centre, so the parameters describe where the collider
    /// centre sits rather than the pivot; it is zero without a collider.
    /// </summary>
    private float m_centerY;

    public float Theta
    {
        get { return m_theta; }

        set
        {
            m_theta = value;
            ValidateParameters(ref m_height, ref m_lane, ref m_theta);
            UpdatePosition();
        }
    }

    public float Lane
    {
        get { return m_lane; }

        set
        {
            m_lane = value;
            ValidateParameters(ref m_height, ref m_lane, ref m_theta);
            UpdatePosition();
        }
    }

    public float Height
    {
        get { return m_height; }

        set
        {
            m_height = value;
            ValidateParameters(ref m_height, ref m_lane, ref m_theta);
            UpdatePosition();
        }
    }

    public float CenterY
    {
        get { return m_centerY; }
    }

    private void Awake()
    {
        Collider collider = GetComponent<Collider>();
        if (collider)
        {
            m_centerY = transform.InverseTransformPoint(collider.bounds.center).y;
        }
        else
        {
            m_centerY = 0f;
        }
    }

    private void OnValidate()
    {
        // Repositions on Inspector edits without clamping, so out-of-range values are applied as
        // entered.
        UpdatePosition();
    }

    private void OnSpawned()
    {
        Vector3 worldPos = transform.position;
        Vector3 offset = new Vector3(0, CenterY, 0);
        Vector3 centeredWorldPos = worldPos + offset;
        // Reads the parameters back from where the object was spawned, clamps them, and then snaps
        // the object onto the resulting position.
        GetParametersFromPoint(centeredWorldPos, out m_height, out m_lane, out m_theta);
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        Vector3 point = Vector3.zero;
        Vector3 offset = new Vector3(0, -CenterY, 0);

        GetPointFromParameters(m_height, m_lane, m_theta, out point);
        // Subtracting CenterY undoes the offset added when reading parameters, which keeps the
        // collider centre on the computed point.
        transform.position = point + offset;
        transform.LookAt(Vector3.zero, Vector3.up);
    }

    public void CopyTo(EnemyPositioning rhs)
    {
        rhs.SetPositionFrom(m_height, m_lane, m_theta);
    }

    /// <summary>
    /// Unlike the property setters, this and CopyTo store the values without clamping.
    /// </summary>
    public void SetPositionFrom(float height, float lane, float theta)
    {
        m_theta = theta;
        m_lane = lane;
        m_height = height;
        UpdatePosition();
    }

    // Ensures the given parameters for positioning are within the accepted boundaries
    public static void ValidateParameters(ref float height, ref float lane, ref float theta)
    {
        height = Mathf.Clamp(height, HEIGHT_MIN, HEIGHT_MAX);
        lane = Mathf.Clamp(lane, LANE_MIN, LANE_MAX);
        theta = Mathf.Clamp(theta, THETA_MIN, THETA_MAX);
    }

    public static void GetParametersFromPoint(Vector3 point, out float height, out float lane, out float theta)
    {
        height = point.y;
        var point2d = new Vector3(point.x, 0f, point.z);
        lane = point2d.magnitude / LANE_DIFFERENCE; // sqrt(x^2 + y^2) = line * lane_diff
        // For example, the point (0, 2, 20) gives height 2, lane 2 and theta 90. The point (20, 0,
        // 0) gives theta 180, which is then clamped to 157.
        theta = Mathf.Atan2(point.x, point.z) * Mathf.Rad2Deg + 90f;
        ValidateParameters(ref height, ref lane, ref theta);
    }
}
