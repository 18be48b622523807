/*
 * Lets a tab report, read-only, whether it is enabled.
 */
using SRF;

namespace SRDebugger.UI.Other
{
    public interface IEnableTab
    {
        bool IsEnabled { get; }
    }
}
