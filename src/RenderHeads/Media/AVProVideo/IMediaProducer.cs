using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// Implement the IMediaProducer interface to use it as your video source for the display components (DisplayIMGUI, DisplayUGUI, Display3D, DisplayRenderer)
	/// IMediaProducer is for providing video as a texture, and implementing these methods lets it plug into the standard display components.
	/// </summary>
	public interface IMediaProducer
	{
		/// <summary>
		/// Gets the video texture at the given index
		/// </summary>
		Texture GetTexture(int index = 0);

		/// <summary>
		/// Gets a monotonic count of the total frames outputted by the media to the texture
		/// </summary>
		int GetTextureFrameCount();

		/// <summary>
		/// The timestamp of the current video frame in 100 nanosecond intervals
		/// </summary>
		long GetTextureTimeStamp();

		/// <summary>
		/// Gets whether the video texture content is already upside down in memory, or whether it should be flipped during rendering
		/// </summary>
		bool RequiresVerticalFlip();
	}
}
