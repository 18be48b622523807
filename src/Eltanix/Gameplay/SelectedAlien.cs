/*
 * NONE takes 0, and each alien has the same number as in AlienFormType, e.g. XLR8 is 10.
 */
namespace Eltanix.Gameplay
{
    public enum SelectedAlien
    {
        NONE,
        CANNONBOLT,
        DIAMONDHEAD,
        FOUR_ARMS,
        GREY_MATTER,
        HEATBLAST,
        OVERFLOW,
        SHOCK_ROCK,
        STINKFLY,
        WILDVINE,
        XLR8,
    }
}
