/*
 * Places a point at the given height on a circle of radius lane × LANE_DIFFERENCE. Theta is
 * shifted by 90 degrees, so theta 90 gives phi 0 and a point on +z, while theta 180 gives a point
 * on +x.
 */
using UnityEngine;

public partial class EnemyPositioning
{
    public static void GetPointFromParameters(float height, float lane, float theta, out Vector3 point)
    {
        float radius = lane * LANE_DIFFERENCE;
        float phi = (theta - 90f) * Mathf.Deg2Rad;
        point = new Vector3(radius * Mathf.Sin(phi), height, radius * Mathf.Cos(phi));
    }
}
