/*
 * Integer constants for layer indices, their single-bit masks, scene indices and the one sorting
 * layer.
 */
namespace UnityConstants
{
    public static class Layers
    {
        /// <summary>
        /// Indices 3, 6, 7, 9 and 10 have no constant here.
        /// </summary>
        public const int Default = 0;
        public const int TransparentFX = 1;
        public const int Ignore_Raycast = 2;
        public const int Water = 4;
        public const int UI = 5;
        public const int Background = 8;
        public const int Projectile = 11;
        public const int Enemy = 12;
        public const int Target = 13;

        /// <summary>
        /// Each mask is 1 shifted left by its layer's index. For example, Enemy is 12, and 1
        /// &lt;&lt; 12 gives 4096. When a layer index changes, its mask must change with it.
        /// </summary>
        public const int DefaultMask = 1;
        public const int TransparentFXMask = 2;
        public const int Ignore_RaycastMask = 4;
        public const int WaterMask = 16;
        public const int UIMask = 32;
        public const int BackgroundMask = 256;
        public const int ProjectileMask = 2048;
        public const int EnemyMask = 4096;
        public const int TargetMask = 8192;
    }

    public static class Scenes
    {
        public const int init = 0;
        public const int FaceTrackingPrototype = 1;
        public const int FaceTrackingSimple = 2;
        public const int shooterMain = 3;
        public const int test = 4;
    }

    public static class SortingLayers
    {
        public const int Default = 0;
    }
}
