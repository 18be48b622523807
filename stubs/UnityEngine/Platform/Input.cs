// Stand-in for UnityEngine's Input: keys, mouse, touches and gyro come from values the host or a test sets; presses and touches last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        LeftShift = 304, LeftControl = 306,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>();
        static Touch[] frameTouches = new Touch[0];
        static Input() { StandIn.EngineLoop.Resetting += StandInReset; }

        public static Gyroscope gyro { get; private set; } = new Gyroscope();
        public static Vector3 mousePosition { get; private set; }
        public static DeviceOrientation deviceOrientation { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static int touchCount => frameTouches.Length;
        public static Touch[] touches => (Touch[])frameTouches.Clone();
        public static Touch GetTouch(int index) => frameTouches[index];

        // Stand-in hooks. A pressed key is down (and held) this frame, released at the end of it, and "up" in the next frame.
        public static void StandInPressKey(KeyCode key)
        {
            StandInHoldKey(key);
            releaseNext.Add(key);
        }
        // Holds a key down over frames until StandInReleaseKey.
        public static void StandInHoldKey(KeyCode key) { if (held.Add(key)) down.Add(key); releaseNext.Remove(key); }
        public static void StandInReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); releaseNext.Remove(key); }

        // Moves the mouse and sets a button's state; the button stays as set until the next call.
        public static void StandInSetMouse(Vector3 position, bool pressed, int button = 0)
        {
            mousePosition = position;
            if (pressed) StandInHoldKey(KeyCode.Mouse0 + button); else StandInReleaseKey(KeyCode.Mouse0 + button);
        }

        // Touches seen in this frame only.
        public static void StandInSetTouches(params Touch[] t) { frameTouches = t ?? new Touch[0]; }

        // Called by the loop after each frame: clears one-frame edges and touches, releases tapped keys.
        public static void StandInEndFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in releaseNext) if (held.Remove(k)) up.Add(k);
            releaseNext.Clear();
            frameTouches = new Touch[0];
        }

        public static void StandInReset()
        {
            held.Clear(); down.Clear(); up.Clear(); releaseNext.Clear();
            frameTouches = new Touch[0];
            gyro = new Gyroscope();
            mousePosition = Vector3.zero; deviceOrientation = DeviceOrientation.Unknown;
        }
    }
}
