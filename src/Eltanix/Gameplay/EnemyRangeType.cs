/*
 * Range classes with explicit values 0 to 3, NONE being 0.
 */
namespace Eltanix.Gameplay
{
    public enum EnemyRangeType
    {
        NONE = 0,
        MELEE = 1,
        MEDIUM = 2,
        RANGED = 3,
    }
}
