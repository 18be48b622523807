/*
 * Two-state setting switch held in a byte; Off is 0, so an unset Switch reads as Off.
 */
namespace NatCamU.Core {

    using NatCamU.Core.Utilities;

    /// <summary>
    /// Describes a Switch for controlling configuration
    /// </summary>
    [CoreDoc(67)]
    public enum Switch : byte {
        [CoreDoc(68)]
        Off = 0,
        [CoreDoc(69)]
        On = 1,
    }
}
