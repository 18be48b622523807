/*
 * Provides an extension method that maps an AlienFormType to the SelectedAlien of the same name
 * and reports whether a mapping exists, in the try-pattern style of returning a bool with an out
 * value.
 */
using Eltanix.Gameplay;
using UnityEngine;

namespace Eltanix.Gameplay
{
    // Extended functionality for the AlienFormType enum
    // a way to more easily convert AlienFormType to SelectedAlien
    public static class AlienFormTypeExtension
    {
        /*
         * Converts an AlienFormType to a SelectedAlien, for those cases when
         * dealing with a SelectedAlien directly
         */ 
        public static bool TryGetSelectedAlien(this AlienFormType type, out SelectedAlien alien) {
            // Each listed form maps one-to-one onto the SelectedAlien value of the same name and
            // returns true.
            switch(type) {
                case AlienFormType.CANNONBOLT:
                    alien = SelectedAlien.CANNONBOLT;
                    return true;
                case AlienFormType.DIAMONDHEAD:
                    alien = SelectedAlien.DIAMONDHEAD;
                    return true;
                case AlienFormType.FOUR_ARMS:
                    alien = SelectedAlien.FOUR_ARMS;
                    return true;
                case AlienFormType.GREY_MATTER:
                    alien = SelectedAlien.GREY_MATTER;
                    return true;
                case AlienFormType.HEATBLAST:
                    alien = SelectedAlien.HEATBLAST;
                    return true;
                case AlienFormType.OVERFLOW:
                    alien = SelectedAlien.OVERFLOW;
                    return true;
                case AlienFormType.SHOCK_ROCK:
                    alien = SelectedAlien.SHOCK_ROCK;
                    return true;
                case AlienFormType.STINKFLY:
                    alien = SelectedAlien.STINKFLY;
                    return true;
                case AlienFormType.WILDVINE:
                    alien = SelectedAlien.WILDVINE;
                    return true;
                case AlienFormType.XLR8:
                    alien = SelectedAlien.XLR8;
                    return true;
                // BEN and any form without a case here get SelectedAlien.NONE and false, so
                // callers should check the return value before using the out value. A new alien
                // form needs its own case, or it will be treated like BEN.
                case AlienFormType.BEN:
                default:
                    alien = SelectedAlien.NONE;
                    return false;
            }
        }
    }
}
