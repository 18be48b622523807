// Stand-in for UnityEngine's LayerMask: a 32-bit layer mask and the project's layer names (from UnityConstants.Layers).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        int m_Mask;

        // Stand-in setting: the project's layer table (index = layer); a host or test may name more layers.
        public static readonly string[] StandInLayerNames = MakeNames();
        static string[] MakeNames()
        {
            var n = new string[32];
            n[0] = "Default"; n[1] = "TransparentFX"; n[2] = "Ignore Raycast"; n[4] = "Water"; n[5] = "UI";
            n[8] = "Background"; n[11] = "Projectile"; n[12] = "Enemy"; n[13] = "Target";
            return n;
        }

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask m) => m.m_Mask;
        public static implicit operator LayerMask(int i) => new LayerMask { m_Mask = i };

        public static int NameToLayer(string name) => string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(StandInLayerNames, name);
    }
}
