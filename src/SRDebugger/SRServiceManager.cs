/*
 * Shared debug panel types: completion and visibility callbacks, the console docking side, and the
 * built-in tabs that can be opened.
 */
namespace SRDebugger
{
    public delegate void ActionCompleteCallback(bool success);

    public enum ConsoleAlignment
    {
        Top,
        Bottom
    }

    public enum DefaultTabs
    {
        SystemInformation,
        Options,
        Console,
        Profiler,
        BugReporter
    }

    public delegate void VisibilityChangedDelegate(bool isVisible);
}
