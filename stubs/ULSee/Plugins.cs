// Stand-in for the ULSee face-tracker plug-in (ULSTrackerForUnity): its init checks the licence key and always refuses (there is no key here); points and pose are what a test sets, the face's scale in the image is 1.
using System;
using UnityEngine;

namespace ULSTrackerForUnity
{
    public static class Plugins
    {
        public static Action<Texture, int> OnPreviewStart;
        public static Action<Texture> OnPreviewUpdate;

        public static float[] StandInPoints;
        public static float[] StandInPose;

        static Plugins() { StandIn.EngineLoop.Resetting += () => { OnPreviewStart = null; OnPreviewUpdate = null; StandInPoints = StandInPose = null; }; }

        public static int ULS_UnityTrackerInit() => -1;

        public static void ULS_UnityTrackerTerminate() { }

        public static void ULS_UnityCalibration(float[] intrinsic, int width, int height, float[] fovx, float[] fovy)
        {
            if (fovx != null && fovx.Length > 0 && intrinsic[0] > 0f) fovx[0] = 2f * Mathf.Atan(width / (2f * intrinsic[0])) * Mathf.Rad2Deg;
            if (fovy != null && fovy.Length > 0 && intrinsic[4] > 0f) fovy[0] = 2f * Mathf.Atan(height / (2f * intrinsic[4])) * Mathf.Rad2Deg;
        }

        public static int ULS_UnityGetPoints(float[] points)
        {
            if (StandInPoints == null) return 0;
            Array.Copy(StandInPoints, points, Math.Min(points.Length, StandInPoints.Length));
            return StandInPoints.Length / 2;
        }

        public static void ULS_UnityGetTransform(float[] matrix, float[] intrinsic, float[] distortion)
        {
            for (int i = 0; i < 16 && i < matrix.Length; i++) matrix[i] = StandInPose != null ? StandInPose[i] : (i % 5 == 0 ? 1f : 0f);
        }

        public static float ULS_UnityGetScaleInImage() => 1f;
    }
}
