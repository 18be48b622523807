// Stand-in for SRDebugger's small types named by the src fragment (bug report, pin side, info entry, option, buffer, console).

namespace SRDebugger
{
    public class BugReport { }

    public class CircularBuffer<T> { }

    public enum PinAlignment { TopLeft, TopRight, BottomLeft, BottomRight }

    public class InfoEntry
    {
        public string Title { get; set; }
        public object Value { get; set; }
        public bool IsPrivate { get; set; }

        public static InfoEntry Create(string title, object value, bool isPrivate = false)
        {
            return new InfoEntry { Title = title, Value = value, IsPrivate = isPrivate };
        }
    }
}

namespace SRDebugger.Internal
{
    public class OptionDefinition { }
}

namespace SRDebugger.Services
{
    public interface IConsoleService { }
}
