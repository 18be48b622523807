/*
 * Names the seven elements that DamageInfo.DamageType holds, with NORMAL at 0.
 */
namespace Eltanix.Gameplay
{
    public enum Elements
    {
        NORMAL,
        BURNING,
        ELECTRICAL,
        ICE,
        LASER,
        POISON,
        WATER,
    }
}
