/*
 * Converts an alien-select UI slot into the matching gameplay slot.
 */
using Eltanix.Gameplay;

namespace Eltanix.UI.AlienSelect
{
    public static class CharacterSlotExtension
    {
		/// <summary>
		/// Returns true for the three real slots and sets the slot with the same name.
		/// </summary>
		public static bool TryGetGameplaySlot(this CharacterSlot uiSlot, out Eltanix.Gameplay.CharacterSlot gameplaySlot)
        {
            switch (uiSlot)
            {
                case CharacterSlot.SLOT_ONE:
                    gameplaySlot = Eltanix.Gameplay.CharacterSlot.SLOT_ONE;
                    return true;
                case CharacterSlot.SLOT_TWO:
                    gameplaySlot = Eltanix.Gameplay.CharacterSlot.SLOT_TWO;
                    return true;
                case CharacterSlot.SLOT_THREE:
                    gameplaySlot = Eltanix.Gameplay.CharacterSlot.SLOT_THREE;
                    return true;
                // NONE and any other value return false and set SLOT_ONE, so callers must check
                // the return value before using the slot.
                case CharacterSlot.NONE:
                default:
                    gameplaySlot = Eltanix.Gameplay.CharacterSlot.SLOT_ONE;
                    return false;
            }
        }
    }
}
