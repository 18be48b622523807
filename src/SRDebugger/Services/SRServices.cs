/*
 * Callback that reports whether the PIN entered matched the required one.
 */
namespace SRDebugger.Services
{
    using Internal;

    public delegate void PinEntryCompleteCallback(bool validPinEntered);
}
