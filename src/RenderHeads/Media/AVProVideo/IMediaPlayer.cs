using System;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// Implement the IMediaPlayer interface to use EventHandler, Info, etc. methods that the standard MediaPlayer component uses
	/// </summary>
	public interface IMediaPlayer
	{
		/// <summary>
		/// Use the Update method to put the frame grabbing and decoding logic in
		/// </summary>
		void Update();

		/// <summary>
		/// Use the Render method to put the GL.IssueEvent calls in
		/// </summary>
		void Render();
	}
}
