/*
 * Sets how the camera preview texture is sized against the screen. Every mode centres the texture,
 * and the modes differ only in which side is tied to the screen. For a 1280x720 preview on a
 * 1080x1920 screen, AdjustWidth gives 1080 wide by 1080*720/1280 = 607.5 high. AdjustHeight gives
 * 1920 high by 1920*1280/720 ≈ 3413 wide, which overflows the screen sideways.
 */
namespace NatCamU.Core {

    using NatCamU.Core.Utilities;

    /// <summary>
    /// Backed by a byte with values 0–5; None is 0, so an unset ScaleMode means no scaling.
    /// </summary>
    [CoreDoc(179)]
    public enum ScaleMode : byte {

        /// <summary>
        /// The preview texture is aligned at the center screen.
        /// Its size is equal to the preview size.
        /// </summary>
        [CoreDoc(184)]
        None = 0,
        /// <summary>
        /// The preview texture is aligned at the center screen.
        /// The texture size's width is set to the screen's width.
        /// The height is scaled based on the preview size.
        /// </summary>
        [CoreDoc(181)]
        AdjustWidth = 1,
        /// <summary>
        /// The preview texture is aligned at the center screen.
        /// The texture size's height is set to the screen's height.
        /// The width is scaled based on the preview size.
        /// </summary>
        [CoreDoc(180)]
        AdjustHeight = 2,
        /// <summary>
        /// The preview texture is aligned at the center screen.
        /// The smallest texture size's width and height equals to the screen's size.
        /// The other size's factor is scaled based on the preview size.
        /// </summary>
        Letterbox = 3,
        /// <summary>
        /// The preview texture is aligned at the center screen.
        /// The largest texture size's width and height equals to the screen's size.
        /// The other size's factor is scaled based on the preview size.
        /// </summary>
        [CoreDoc(182)]
        FillView = 4,
        /// <summary>
        /// The preview texture is aligned at the center screen.
        /// Its size is scaled to match the screen's size. 
        /// </summary>
        [CoreDoc(183)]
        FillScreen = 5,
    }
}
