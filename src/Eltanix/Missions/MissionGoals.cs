/*
 * Goal kinds, with DAILY at 0, WEEKLY at 1, then three numbered missions.
 */
namespace Eltanix.Missions
{
    public enum MissionGoals
    {
        DAILY,
        WEEKLY,
        MISSION_ONE,
        MISSION_TWO,
        MISSION_THREE,
    }
}
