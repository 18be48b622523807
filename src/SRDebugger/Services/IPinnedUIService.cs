/*
 * Pins options to the on-screen UI, with order defaulting to -1. OptionPinStateChanged reports
 * each option together with its new pinned state.
 */
using System;
using SRDebugger.Internal;

namespace SRDebugger.Services
{
    public interface IPinnedUIService
    {
        event Action<OptionDefinition, bool> OptionPinStateChanged;

        bool IsProfilerPinned { get; set; }

        void Pin(OptionDefinition option, int order = -1);

        void Unpin(OptionDefinition option);

        void UnpinAll();

        bool HasPinned(OptionDefinition option);
    }
}
