/*
 * Lets callers read a tracker's current TrackStatus without setting it.
 */
namespace Renneren.Eltanix
{
    public interface ITracker
    {
        TrackStatus TrackerStatus { get; }
    }
}
