using System;

namespace Renneren.Tools
{
    public class ICanHaz
    {
        public const string ExternalWritePermission = "android.permission.WRITE_EXTERNAL_STORAGE";
        public const string MicrophonePermission = "android.permission.RECORD_AUDIO";

        public event Action<bool> OnPermissionRequestResult;

        public bool HazIt(string permission)
        {
            return true;
        }

        public void CanIHaz(string permission)
        {
            if (OnPermissionRequestResult != null) OnPermissionRequestResult(true);
        }
    }
}
