/*
 * Says where a video frame keeps its alpha mask. With TopBottom, a 1920x2160 frame holds a
 * 1920x1080 colour image above a 1920x1080 mask.
 */
namespace RenderHeads.Media.AVProVideo
{
	public enum AlphaPacking
	{
		/// <summary>
		/// The media does not contain an alpha channel
		/// </summary>
		None		= 0,
		/// <summary>
		/// The media is a top/bottom format aka over/under format with the main color image on top and the alpha mask underneath
		/// </summary>
		TopBottom	= 1,
		/// <summary>
		/// The media is a left/right format with the main color image on left and the alpha mask on the right
		/// </summary>
		LeftRight	= 2
	}
}
