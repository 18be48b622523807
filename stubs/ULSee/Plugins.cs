// Stand-in for the ULSee face-tracker plug-in (ULSTrackerForUnity): no tracker device here; a test enables it and sets points, pose and preview.
using System;
using UnityEngine;

namespace ULSTrackerForUnity
{
    public static class Plugins
    {
        public static Action<Texture, int> OnPreviewStart;
        public static Action<Texture> OnPreviewUpdate;

        public static bool StandInTrackerAvailable;
        public static float[] StandInPoints;
        public static float[] StandInPose;
        public static float StandInScaleInImage = 1f;
        public static Texture StandInPreview;

        static bool _running, _previewStarted;

        static Plugins() { StandIn.EngineLoop.Resetting += ULS_UnityTrackerTerminate; }

        public static int ULS_UnityTrackerInit()
        {
            if (!StandInTrackerAvailable) return -1;
            _running = true;
            _previewStarted = false;
            StandIn.EngineLoop.TweenUpdate -= Tick;
            StandIn.EngineLoop.TweenUpdate += Tick;
            return 0;
        }

        public static void ULS_UnityTrackerTerminate()
        {
            _running = _previewStarted = false;
            StandIn.EngineLoop.TweenUpdate -= Tick;
        }

        static void Tick()
        {
            if (!_running) return;
            if (StandInPreview == null) StandInPreview = new Texture2D(640, 480);
            if (!_previewStarted) { _previewStarted = true; OnPreviewStart?.Invoke(StandInPreview, 0); }
            else OnPreviewUpdate?.Invoke(StandInPreview);
        }

        public static void ULS_UnityCalibration(float[] intrinsic, int width, int height, float[] fovx, float[] fovy)
        {
            if (fovx != null && fovx.Length > 0 && intrinsic[0] > 0f) fovx[0] = 2f * Mathf.Atan(width / (2f * intrinsic[0])) * Mathf.Rad2Deg;
            if (fovy != null && fovy.Length > 0 && intrinsic[4] > 0f) fovy[0] = 2f * Mathf.Atan(height / (2f * intrinsic[4])) * Mathf.Rad2Deg;
        }

        public static int ULS_UnityGetPoints(float[] points)
        {
            if (!_previewStarted || StandInPoints == null) return 0;
            Array.Copy(StandInPoints, points, Math.Min(points.Length, StandInPoints.Length));
            return StandInPoints.Length / 2;
        }

        public static void ULS_UnityGetTransform(float[] matrix, float[] intrinsic, float[] distortion)
        {
            for (int i = 0; i < 16 && i < matrix.Length; i++) matrix[i] = StandInPose != null ? StandInPose[i] : (i % 5 == 0 ? 1f : 0f);
        }

        public static float ULS_UnityGetScaleInImage() => StandInScaleInImage;
    }
}
