// Stand-in for the tracker samples' ARUtils helper: reads position, rotation and scale out of a pose matrix.
using UnityEngine;

public static class ARUtils
{
    public static Vector3 GetTranslationFromMatrix(ref Matrix4x4 m) => m.GetColumn(3);

    public static Quaternion GetRotationFromMatrix(ref Matrix4x4 m) => Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));

    public static Vector3 GetScaleFromMatrix(ref Matrix4x4 m) =>
        new Vector3(((Vector3)m.GetColumn(0)).magnitude, ((Vector3)m.GetColumn(1)).magnitude, ((Vector3)m.GetColumn(2)).magnitude);

    public static void SetTransformFromMatrix(Transform transform, ref Matrix4x4 m)
    {
        transform.localPosition = GetTranslationFromMatrix(ref m);
        transform.localRotation = GetRotationFromMatrix(ref m);
        transform.localScale = GetScaleFromMatrix(ref m);
    }
}
