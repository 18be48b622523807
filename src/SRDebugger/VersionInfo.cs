/*
 * Holds the debug panel's version text as a compile-time constant.
 */
namespace SRDebugger
{
    public static class VersionInfo
    {
        public const string Version = "1.6.1";
    }
}
