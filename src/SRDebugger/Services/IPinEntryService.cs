/*
 * Shows a keypad asking for the digits in requiredPin. The callback reports whether they matched,
 * and cancelling is allowed unless allowCancel is false.
 */
using System.Collections.Generic;

namespace SRDebugger.Services
{
    public interface IPinEntryService
    {
        bool IsShowingKeypad { get; }
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool allowCancel = true);

        [System.Obsolete("blockInput param is deprecated (and ignored), please use overload without it.")]
        void ShowPinEntry(IList<int> requiredPin, string message, PinEntryCompleteCallback callback, bool blockInput, bool allowCancel);
    }
}
