/*
 * LoadSubtitlesSRT takes SRT text as a string and reports success. GetSubtitleIndex and
 * GetSubtitleText then give the line for the current moment of the media.
 */
namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaSubtitles
	{
		/// <summary>
		/// Loads the subtitle data from a string, returns true if successful
		/// </summary>
        bool LoadSubtitlesSRT(string data);

		/// <summary>
		/// The lookup index for the current subtitle text
		/// </summary>
		int GetSubtitleIndex();

		/// <summary>
		/// The current subtitle text for the media
		/// </summary>
		string GetSubtitleText();
	}
}
