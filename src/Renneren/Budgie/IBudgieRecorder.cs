/*
 * StartRecording and SaveVideo resolve later through promises, while StopRecording returns at
 * once.
 */
using RSG;

namespace Renneren.Budgie
{
	public interface IBudgieRecorder
	{
		IPromise<bool> StartRecording ();
		bool StopRecording ();

		void OpenVideo ();
		IPromise<bool> SaveVideo();
		string GetVideoFilePath();

		event Recorder.PreviewReady OnPreviewReady;
	}
}
