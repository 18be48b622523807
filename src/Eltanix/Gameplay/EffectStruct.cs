/*
 * A serializable pairing of a status effect with two flags named for reentry and exit.
 */
using System;

namespace Eltanix.Gameplay
{
    [Serializable]
    public struct EffectStruct
    {
        public BaseStatusEffect Effect;
        public bool IsAppliedOnReentry;
        public bool IsRemovedOnExit;
    }
}
