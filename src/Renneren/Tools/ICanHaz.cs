/*
 * Wraps Unity's Android permission API. HazIt checks whether a permission is already granted.
 * CanIHaz shows the system request and reports the answer through OnPermissionRequestResult.
 */
using System;
using UnityEngine.Android;

namespace Renneren.Tools
{
    public class ICanHaz
    {
        public const string ExternalWritePermission = "android.permission.WRITE_EXTERNAL_STORAGE";
        public const string MicrophonePermission = "android.permission.RECORD_AUDIO";

        public event Action<bool> OnPermissionRequestResult;

        public bool HazIt(string permission)
        {
            return Permission.HasUserAuthorizedPermission(permission);
        }

        public void CanIHaz(string permission)
        {
            var callbacks = new PermissionCallbacks();
            callbacks.PermissionGranted += p => Answer(true);
            callbacks.PermissionDenied += p => Answer(false);
            // A "don't ask again" refusal is reported as a plain denial, so subscribers only ever
            // see true or false.
            callbacks.PermissionDeniedAndDontAskAgain += p => Answer(false);
            Permission.RequestUserPermission(permission, callbacks);
        }

        void Answer(bool granted)
        {
            // With no subscriber the answer is dropped.
            if (OnPermissionRequestResult != null) OnPermissionRequestResult(granted);
        }
    }
}
