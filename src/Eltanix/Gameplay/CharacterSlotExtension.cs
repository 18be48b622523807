/*
 * Converts a gameplay CharacterSlot into the UI enum of the same name, reached through an alias
 * because both enums are called CharacterSlot.
 */
namespace Eltanix.Gameplay
{
    using UI = Eltanix.UI.AlienSelect;

    /// <summary>
    /// Utility class for CharacterSlot enum.
    /// </summary>
    public static class CharacterSlotExtension
    {
        public static bool TryGetUISlot(this CharacterSlot gameplaySlot, out UI.CharacterSlot uiSlot)
        {
            switch(gameplaySlot)
            {
                case CharacterSlot.SLOT_ONE:
                    uiSlot = UI.CharacterSlot.SLOT_ONE;
                    return true;

                case CharacterSlot.SLOT_TWO:
                    uiSlot = UI.CharacterSlot.SLOT_TWO;
                    return true;

                case CharacterSlot.SLOT_THREE:
                    uiSlot = UI.CharacterSlot.SLOT_THREE;
                    return true;

                // Any other value yields UI NONE and false, so callers should check the result
                // before using the slot.
                default:
                    uiSlot = UI.CharacterSlot.NONE;
                    return false;
            }
        }
    }
}
