/*
 * NONE takes 0, so SLOT_ONE here is 1, one above the Gameplay SLOT_ONE.
 */
namespace Eltanix.UI.AlienSelect
{
    public enum CharacterSlot
    {
        NONE,
        SLOT_ONE,
        SLOT_TWO,
        SLOT_THREE,
    }
}
