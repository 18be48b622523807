/*
 * Reports the digits the user entered and whether they cancelled.
 */
using System.Collections.Generic;
using SRF;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SRDebugger.UI.Controls
{
    public delegate void PinEntryControlCallback(IList<int> result, bool didCancel);
}
