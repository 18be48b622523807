/*
 * Names three bosses, numbered by position from ZOMBOZO at 0.
 */
namespace Eltanix.Gameplay
{
    public enum BossCharacters
    {
        ZOMBOZO,
        QUEEN_BEE,
        VILGAX,
    }
}
