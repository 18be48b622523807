// Stand-in for SRDebugger's SRDebug entry point and debug service: panel and docked console only record being shown.
using SRDebugger.Services;

public static class SRDebug
{
    private static IDebugService instance;
    public static IDebugService Instance { get { return instance ?? (instance = new StandInDebugService()); } }
}

namespace SRDebugger.Services
{
    public interface IDebugService
    {
        IDockConsoleService DockConsole { get; }
        bool IsDebugPanelVisible { get; }
        void ShowDebugPanel();
        void HideDebugPanel();
    }

    public class StandInDockConsole : IDockConsoleService
    {
        public bool IsVisible { get; set; }
        public bool IsExpanded { get; set; }
        public ConsoleAlignment Alignment { get; set; }
    }

    public class StandInDebugService : IDebugService
    {
        public IDockConsoleService DockConsole { get; } = new StandInDockConsole();
        public bool IsDebugPanelVisible { get; private set; }
        /// <summary>
        /// In this stub, showing or hiding only flips IsDebugPanelVisible, whereas SRDebugger opens
        /// and closes its debug panel UI.
        /// </summary>
        public void ShowDebugPanel() { IsDebugPanelVisible = true; }
        public void HideDebugPanel() { IsDebugPanelVisible = false; }
    }
}
