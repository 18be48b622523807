// Stand-in for UnityEngine.Android's Permission and PermissionCallbacks: the device's granted permissions (none until
// asked) and the answer a request gets at once (Allow unless a test sets StandInDeny).
using System;
using System.Collections.Generic;

namespace UnityEngine.Android
{
    public class PermissionCallbacks
    {
        public event Action<string> PermissionGranted;
        public event Action<string> PermissionDenied;
        public event Action<string> PermissionDeniedAndDontAskAgain;

        internal void Answer(string permission, bool granted) => (granted ? PermissionGranted : PermissionDenied)?.Invoke(permission);
    }

    public static class Permission
    {
        public static readonly HashSet<string> StandInGranted = new HashSet<string>();
        public static bool StandInDeny;

        static Permission() { StandIn.EngineLoop.Resetting += () => { StandInGranted.Clear(); StandInDeny = false; }; }

        public static bool HasUserAuthorizedPermission(string permission) => StandInGranted.Contains(permission);

        public static void RequestUserPermission(string permission, PermissionCallbacks callbacks)
        {
            if (!StandInDeny) StandInGranted.Add(permission);
            callbacks?.Answer(permission, !StandInDeny);
        }
    }
}
