/*
 * Flag bits 1 and 2, so both together give 3, and 0 has no named member.
 */
namespace NatCamU.Core {

    using NatCamU.Core.Utilities;

    [CoreDoc(185)]
    [System.FlagsAttribute]
    public enum ZoomMode : byte {
        [CoreDoc(186)]
        DigitalZoom = 1,
        [CoreDoc(187)]
        OpticalZoom = 2,
    }
}
