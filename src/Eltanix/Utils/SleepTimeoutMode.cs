/*
 * Two modes, NEVER_SLEEP at 0 and SYSTEM_SETTING at 1.
 */
namespace Eltanix.Utils
{
    public enum SleepTimeoutMode
    {
        NEVER_SLEEP,
        SYSTEM_SETTING,
    }
}
