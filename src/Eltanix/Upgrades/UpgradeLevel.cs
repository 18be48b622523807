/*
 * Seven upgrade levels whose value equals the level number, 0 to 6.
 */
namespace Eltanix.Upgrades
{
    public enum UpgradeLevel
    {
        LEVEL_ZERO,
        LEVEL_ONE,
        LEVEL_TWO,
        LEVEL_THREE,
        LEVEL_FOUR,
        LEVEL_FIVE,
        LEVEL_SIX,
    }
}
