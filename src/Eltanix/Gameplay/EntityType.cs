/*
 * Bit flags with one bit per enemy kind, from MELEE_CLOWN at 1 up to VILGAX at 16384, so one value
 * can hold several kinds at once.
 */
using System;

namespace Eltanix.Gameplay
{
    [Flags]
    public enum EntityType
    {
        MELEE_CLOWN = 1 << 0,
        RANGED_CLOWN = 1 << 1,
        SHIELDER_CLOWN = 1 << 2,
        SWARM_MELEE_CLOWN = 1 << 3,
        ZOMBOZO = 1 << 4,
        MELEE_BEE = 1 << 5,
        RANGED_BEE = 1 << 6,
        SHIELDER_BEE = 1 << 7,
        SWARM_MELEE_BEE = 1 << 8,
        QUEEN_BEE = 1 << 9,
        RANGED_BOT = 1 << 10,
        SUMMON_BOT = 1 << 11,
        HEAVY_RANGED_BOT = 1 << 12,
        DAMAGE_BOOST_BOT = 1 << 13,
        VILGAX = 1 << 14,

        MELEE_ENEMIES = MELEE_CLOWN | MELEE_BEE,
        /// <summary>
        /// Group members are single bits ORed together, so RANGED_ENEMIES is 2 | 64 | 1024 | 4096 =
        /// 5186. Test membership with (value &amp; RANGED_ENEMIES) != 0.
        /// </summary>
        RANGED_ENEMIES = RANGED_CLOWN | RANGED_BEE | RANGED_BOT | HEAVY_RANGED_BOT,
        SHIELDER_ENEMIES = SHIELDER_CLOWN | SHIELDER_BEE,
        SWARM_MELEE_ENEMIES = SWARM_MELEE_CLOWN | SWARM_MELEE_BEE,
    }
}
