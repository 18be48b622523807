/*
 * Both array references sit at offset zero, so setting one field makes the other refer to the same
 * array.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace ULSTrackerForUnity
{
    [StructLayout(LayoutKind.Explicit)]
    public struct Color32Bytes
    {
        [FieldOffset(0)]
        public byte[] byteArray;

        [FieldOffset(0)]
        public Color32[] colors;
    }
}
