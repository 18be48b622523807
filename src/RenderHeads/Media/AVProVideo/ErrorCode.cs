/*
 * Playback error codes spaced by hundreds; None is 0, so an unset value means no error.
 */
namespace RenderHeads.Media.AVProVideo
{
	public enum ErrorCode
	{
		/// <summary>
		/// No error
		/// </summary>
		None = 0,
		/// <summary>
		/// Error while loading media
		/// </summary>
		LoadFailed = 100,
		/// <summary>
		/// Error while decoding media
		/// </summary>
		DecodeFailed = 200
	}
}
