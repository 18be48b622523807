/// <summary>
/// Tracking states. Off is first, so an unset TrackStatus is Off.
/// </summary>
public enum TrackStatus 
{
    Off,
    Ok,
    Recovering,
    Init,
}
