/*
 * Six numbered levels at 0 to 5, then BOSS at 6 and ENDLESS at 7.
 */
namespace Eltanix.Levels
{
    public enum LevelTypes
    {
        ONE,
        TWO,
        THREE,
        FOUR,
        FIVE,
        SIX,
        BOSS,
        ENDLESS,
    }
}
