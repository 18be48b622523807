// Tests of the start: the host's entry scenes and the two boot chains.
using Xunit;

public class StartTests
{
    [Fact]
    public void BootRuns()
    {
        World.Fresh();
        LogEcho();
        Program.Run("boot", 5, new string[0]);
    }
    static void LogEcho() { StandIn.LogRecorder.Echo = true; }
}
