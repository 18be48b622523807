/*
 * Each rating's numeric value equals its star count, from 0 to 3.
 */
namespace Eltanix.Levels
{
    public enum LevelRating
    {
        ZERO_STARS,
        ONE_STAR,
        TWO_STARS,
        THREE_STARS,
    }
}
