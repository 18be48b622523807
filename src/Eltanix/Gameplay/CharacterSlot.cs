/*
 * Names three slots, SLOT_ONE at 0, with no NONE member.
 */
namespace Eltanix.Gameplay
{
    public enum CharacterSlot
    {
        SLOT_ONE,
        SLOT_TWO,
        SLOT_THREE,
    }
}
