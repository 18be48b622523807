/*
 * Subclass of I2BasePersistentStorage that adds nothing, so it behaves exactly like its base.
 */
using UnityEngine;

namespace I2.Loc {
    public class I2CustomPersistentStorage : I2BasePersistentStorage
    {
        
    }
}
