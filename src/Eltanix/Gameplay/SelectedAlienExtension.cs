using UnityEngine;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Utility extension methods for SelectedAlien
    /// </summary>
    public static class SelectedAlienExtension
    {
        /// <summary>
        /// Determines whether the alien selected is "NONE"
        /// </summary>
        /// <returns><c>true</c> if alien is "NONE"; otherwise, <c>false</c>.</returns>
        /// <param name="alien">The alien.</param>
        public static bool IsNone(this SelectedAlien alien)
        {
            return alien == SelectedAlien.NONE;
        }

        /// <summary>
        /// Determines whether the alien selected is NOT "NONE"
        /// </summary>
        /// <returns><c>true</c> if alien is not "NONE"; otherwise, <c>false</c>.</returns>
        /// <param name="alien">The alien.</param>
        public static bool IsAlien(this SelectedAlien alien)
        {
            return alien != SelectedAlien.NONE;
        }

        /// <summary>
        /// Attempts to get the alien form type that corresponds to the Omnitrix's SelectedAlien
        /// </summary>
        /// <returns><c>true</c>, if alien form type was gotten, <c>false</c> otherwise.</returns>
        /// <param name="alien">The alien.</param>
        /// <param name="type">Type.</param>
        public static bool TryGetAlienFormType(this SelectedAlien alien, out AlienFormType type)
        {
            switch (alien)
            {
                case SelectedAlien.CANNONBOLT:
                    type = AlienFormType.CANNONBOLT;
                    return true;
                case SelectedAlien.DIAMONDHEAD:
                    type = AlienFormType.DIAMONDHEAD;
                    return true;
                case SelectedAlien.FOUR_ARMS:
                    type = AlienFormType.FOUR_ARMS;
                    return true;
                case SelectedAlien.GREY_MATTER:
                    type = AlienFormType.GREY_MATTER;
                    return true;
                case SelectedAlien.HEATBLAST:
                    type = AlienFormType.HEATBLAST;
                    return true;
                case SelectedAlien.OVERFLOW:
                    type = AlienFormType.OVERFLOW;
                    return true;
                case SelectedAlien.SHOCK_ROCK:
                    type = AlienFormType.SHOCK_ROCK;
                    return true;
                case SelectedAlien.STINKFLY:
                    type = AlienFormType.STINKFLY;
                    return true;
                case SelectedAlien.WILDVINE:
                    type = AlienFormType.WILDVINE;
                    return true;
                case SelectedAlien.XLR8:
                    type = AlienFormType.XLR8;
                    return true;
                case SelectedAlien.NONE:
                default:
                    type = AlienFormType.BEN;
                    return false;
            }
        }
    }
}
