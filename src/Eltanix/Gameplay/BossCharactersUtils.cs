/*
 * Maps the three boss entity types to their BossCharacters values and returns false for any other
 * type.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Utilities for BossCharacters enum.
    /// </summary>
	public static class BossCharactersUtils
    {
	    public static bool FromEntityType(EntityType type, out BossCharacters character)
        {
            switch(type)
            {
                case EntityType.ZOMBOZO:
                    character = BossCharacters.ZOMBOZO;
                    return true;

                case EntityType.QUEEN_BEE:
                    character = BossCharacters.QUEEN_BEE;
                    return true;

                case EntityType.VILGAX:
                    character = BossCharacters.VILGAX;
                    return true;

                // The out parameter must be assigned on every path, so ZOMBOZO here carries no
                // meaning when false is returned.
                default:
                    character = BossCharacters.ZOMBOZO;
                    return false;
            }
        }
    }
}
