/*
 * Says how two eye images share one frame, using the same values as AlphaPacking. With LeftRight,
 * a 3840x1080 frame splits into a 1920x1080 left-eye half and a 1920x1080 right-eye half.
 */
namespace RenderHeads.Media.AVProVideo
{
	public enum StereoPacking
    {
        /// <summary>
        /// The media is a mono format
        /// </summary>
        None = 0,
        /// <summary>
        /// The media is a top/bottom format aka over/under format with the left stereo eye image on top and the right stereo eye image on the bottom
        /// </summary>
        TopBottom = 1,
        /// <summary>
        /// The media is a left/right format with the left stereo eye image on left and the right stereo eye image on the right
        /// </summary>
        LeftRight = 2
    }
}
