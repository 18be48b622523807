/*
 * Five chapters starting at 0, so each value is one below its name.
 */
namespace Eltanix.Levels
{
    public enum Chapter
    {
        ONE,
        TWO,
        THREE,
        FOUR,
        FIVE,
    }
}
