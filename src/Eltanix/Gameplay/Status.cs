/*
 * Status bit flags valued 1, 2, 4 and 8, combinable with bitwise OR.
 */
using System;

namespace Eltanix.Gameplay
{
    [Flags]
    public enum Status
    {
        STUNNED = 1 << 0,
        ANALYZED = 1 << 1,
        DAMAGE = 1 << 2,
        DAMAGE_BOOST = 1 << 3,
    }
}
